/*
 * Converts a code-tier tag between its client-side form and the service's information tag, whose
 * body holds three rate values as data attributes. When reading, the body URI goes through
 * ApplyNamespace and the first value of each rate attribute is unboxed as double and narrowed to
 * float. When writing, a missing body is created with a URI from ResolveNamespace, and the three
 * rate attributes are replaced by the tag's current values. Both directions check the client tag's
 * runtime type before any cast and call the base converter only after their own work, so a throw
 * here skips it.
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
    /// <see cref="CodeTierTag"/>
    /// </summary>
    public class CodeTierTagConverter :
        ASTElementInformationTagConverter
    {
        /// <summary>
        /// Creates the client side information tag.
        /// </summary>
        /// <param name="serverInformationTag"></param>
        /// <returns></returns>
        protected override AbstractInformationTag CreateClientSideInformationTag(ITMServiceReference.InformationTag serverInformationTag)
        {
            return new CodeTierTag();
        }

        /// <summary>
        /// Initialize client side information tag.
        /// </summary>
        /// <param name="serverInformationTag"></param>
        /// <param name="clientInformationTag"></param>
        protected override void InitializeClientSideInformationTag(ITMServiceReference.InformationTag serverInformationTag, AbstractInformationTag clientInformationTag)
        {
            // A tag of another type is rejected here, since the casts below would otherwise throw
            // InvalidCastException without naming the parameter.
            if (!(clientInformationTag is CodeTierTag))
            {
                throw new ArgumentException("The client information tag has not propper type.", "clientInformationTag");
            }
            // A server tag without a body carries no rates to read, so the else branch throws
            // instead of leaving them at zero.
            if (serverInformationTag.HasBody != null)
            {
                var body = serverInformationTag.HasBody;
                var typedInformationTag = (CodeTierTag)clientInformationTag;
                typedInformationTag.BodyUri = NamespaceResolver.ApplyNamespace(body.Uri);
                // Only index 0 is read. The object must hold a boxed double, because unboxing a
                // boxed float or int as double throws InvalidCastException; the double is then
                // narrowed, so 0.333333333333 becomes about 0.33333334.
                typedInformationTag.AppRate =
                    (float)(double)StructuredData.FindInDataAttribute(body.Attributes, "http://taldera.dordelix.stuba.sk/ITM/core#AppRateAttribute")[0];
                // The same unboxing rule applies to the second and third rates.
                typedInformationTag.PrlRate =
                    (float)(double)StructuredData.FindInDataAttribute(body.Attributes, "http://taldera.dordelix.stuba.sk/ITM/core#PrlRateAttribute")[0];
                typedInformationTag.DbRate =
                    (float)(double)StructuredData.FindInDataAttribute(body.Attributes, "http://taldera.dordelix.stuba.sk/ITM/core#DbRateAttribute")[0];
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
            if (!(clientInformationTag is CodeTierTag))
            {
                throw new ArgumentException("The client information tag has not propper type.", "clientInformationTag");
            }

            Body body;
            // A body is created only when missing. An existing body keeps its Uri and Type, and
            // only the rate attributes are rewritten.
            if (serverInformationTag.HasBody == null)
            {
                body = new Body();
                body.Uri = NamespaceResolver.ResolveNamespace(((CodeTierTag)clientInformationTag).BodyUri);
                body.Type = "http://taldera.dordelix.stuba.sk/ITM/core#CodeTierTagBody";
                body.Attributes = new List<DataAttribute>();
                serverInformationTag.HasBody = body;
            }
            body = serverInformationTag.HasBody;
            // Earlier rate attributes are removed before the current values are appended, so
            // readers find only the current entries.
            body.Attributes.RemoveAll(attribute =>
                attribute.PropertyUri == "http://taldera.dordelix.stuba.sk/ITM/core#AppRateAttribute" ||
                attribute.PropertyUri == "http://taldera.dordelix.stuba.sk/ITM/core#PrlRateAttribute" ||
                attribute.PropertyUri == "http://taldera.dordelix.stuba.sk/ITM/core#DbRateAttribute");
            // The three rates are appended in this order, each as a one-item list matching the
            // reader's index 0. Any attributes with other URIs keep their positions ahead of them.
            body.Attributes.Add(new DataAttribute
            {
                PropertyUri = "http://taldera.dordelix.stuba.sk/ITM/core#AppRateAttribute",
                Values = new List<object> { ((CodeTierTag)clientInformationTag).AppRate },
            });
            body.Attributes.Add(new DataAttribute
            {
                PropertyUri = "http://taldera.dordelix.stuba.sk/ITM/core#PrlRateAttribute",
                Values = new List<object> { ((CodeTierTag)clientInformationTag).PrlRate },
            });
            body.Attributes.Add(new DataAttribute
            {
                PropertyUri = "http://taldera.dordelix.stuba.sk/ITM/core#DbRateAttribute",
                Values = new List<object> { ((CodeTierTag)clientInformationTag).DbRate },
            });

            base.InitializeServerSideInformationTag(serverInformationTag, clientInformationTag);
        }
    }
}
