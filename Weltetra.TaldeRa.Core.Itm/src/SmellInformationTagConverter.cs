/*
 * Converts a smell tag between its client-side form and the service's information tag, whose body
 * holds the rule, external info and message as string data attributes. When reading, the body URI
 * goes through ApplyNamespace and the first value of each attribute is cast to string. When
 * writing, a missing body is created with a URI from ResolveNamespace, and the three attributes
 * are rebuilt from the tag. Both directions check the client tag's runtime type before any cast
 * and call the base converter last, so it does not run when a check throws.
 */
using System;
using System.Collections.Generic;
using ITMaintenance.Driver;
using ITMaintenance.Driver.InformationTags;
using ITMaintenance.Driver.ITMServiceReference;
using ITMaintenance.Driver.InformationTagConverters;
using Weltetra.TaldeRa.Core.Itm;
using ITMaintenance.Driver.DataTypes;
using ITMServiceReference = ITMaintenance.Driver.ITMServiceReference;
using StructuredData = ITMaintenance.Driver.DataTypes.StructuredData;

namespace Weltetra.TaldeRa.Core.Itm
{
    /// <summary>
    /// Information tag converter for 
    /// <see cref="SmellInformationTag"/>
    /// </summary>
    public class SmellInformationTagConverter :
        ASTElementInformationTagConverter
    {
        /// <summary>
        /// Creates the client side information tag.
        /// </summary>
        /// <param name="serverInformationTag"></param>
        /// <returns></returns>
        protected override AbstractInformationTag CreateClientSideInformationTag(ITMServiceReference.InformationTag serverInformationTag)
        {
            return new SmellInformationTag();
        }

        /// <summary>
        /// Initialize client side information tag.
        /// </summary>
        /// <param name="serverInformationTag"></param>
        /// <param name="clientInformationTag"></param>
        protected override void InitializeClientSideInformationTag(ITMServiceReference.InformationTag serverInformationTag, AbstractInformationTag clientInformationTag)
        {
            // A tag of the wrong type is rejected before the casts below, which would otherwise
            // throw InvalidCastException without naming the parameter.
            if (!(clientInformationTag is SmellInformationTag))
            {
                throw new ArgumentException("The client information tag has not propper type.", "clientInformationTag");
            }
            // A server tag without a body has no smell data to read, so the else branch throws
            // rather than leaving the three strings unset.
            if (serverInformationTag.HasBody != null)
            {
                var body = serverInformationTag.HasBody;
                var typedInformationTag = (SmellInformationTag)clientInformationTag;
                typedInformationTag.BodyUri = NamespaceResolver.ApplyNamespace(body.Uri);
                // Only index 0 of each attribute is read. The string cast lets a stored null
                // through as null and throws InvalidCastException for any non-string value.
                typedInformationTag.Rule =
                    (string)StructuredData.FindInDataAttribute(body.Attributes, "http://taldera.dordelix.stuba.sk/ITM/core#RuleAttribute")[0];
                typedInformationTag.ExternalInfo =
                    (string)StructuredData.FindInDataAttribute(body.Attributes, "http://taldera.dordelix.stuba.sk/ITM/core#ExternalInfoAttribute")[0];
                // The message follows the same rule, so a null written by the server side comes
                // back as null here.
                typedInformationTag.Message =
                    (string)StructuredData.FindInDataAttribute(body.Attributes, "http://taldera.dordelix.stuba.sk/ITM/core#MessageAttribute")[0];
            }
            else
            {
                throw new ArgumentException("The server information tag has not supported body.", "serverInformationTag");
            }

            base.InitializeClientSideInformationTag(serverInformationTag, clientInformationTag);
        }

        /// <summary>
        /// Initialize server side information tag.
        /// </summary>
        /// <param name="serverInformationTag"></param>
        /// <param name="clientInformationTag"></param>
        protected override void InitializeServerSideInformationTag(ITMServiceReference.InformationTag serverInformationTag, AbstractInformationTag clientInformationTag)
        {
            if (!(clientInformationTag is SmellInformationTag))
            {
                throw new ArgumentException("The client information tag has not proper type.", "clientInformationTag");
            }

            Body body;
            // A body is created only when the server tag has none. An existing body keeps its Uri
            // and Type, and only these three attributes change.
            if (serverInformationTag.HasBody == null)
            {
                body = new Body();
                body.Uri = NamespaceResolver.ResolveNamespace(((SmellInformationTag)clientInformationTag).BodyUri);
                body.Type = "http://taldera.dordelix.stuba.sk/ITM/core#SmellInformationTagBody";
                body.Attributes = new List<DataAttribute>();
                serverInformationTag.HasBody = body;
            }
            body = serverInformationTag.HasBody;
            // The three attributes are added on every call; any earlier values are removed first.
            body.Attributes.RemoveAll(attribute =>
                attribute.PropertyUri == "http://taldera.dordelix.stuba.sk/ITM/core#RuleAttribute" ||
                attribute.PropertyUri == "http://taldera.dordelix.stuba.sk/ITM/core#ExternalInfoAttribute" ||
                attribute.PropertyUri == "http://taldera.dordelix.stuba.sk/ITM/core#MessageAttribute");
            // Each string, null included, is stored as a one-item list to match the reader's index
            // 0. For example, [A, Rule, Info, Msg] becomes [A, Rule', Info', Msg'], with the new
            // entries appended after the attributes that were kept.
            body.Attributes.Add(new DataAttribute
            {
                PropertyUri = "http://taldera.dordelix.stuba.sk/ITM/core#RuleAttribute",
                Values = new List<object> { ((SmellInformationTag)clientInformationTag).Rule },
            });
            body.Attributes.Add(new DataAttribute
            {
                PropertyUri = "http://taldera.dordelix.stuba.sk/ITM/core#ExternalInfoAttribute",
                Values = new List<object> { ((SmellInformationTag)clientInformationTag).ExternalInfo },
            });
            body.Attributes.Add(new DataAttribute
            {
                PropertyUri = "http://taldera.dordelix.stuba.sk/ITM/core#MessageAttribute",
                Values = new List<object> { ((SmellInformationTag)clientInformationTag).Message },
            });

            base.InitializeServerSideInformationTag(serverInformationTag, clientInformationTag);
        }
    }
}
