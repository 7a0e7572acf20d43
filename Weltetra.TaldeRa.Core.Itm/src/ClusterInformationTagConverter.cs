/*
 * Converts a cluster tag between its client-side form and the service's information tag, whose
 * body carries a cluster id and a distance approximation as data attributes. When reading, the
 * body URI goes through ApplyNamespace and the first value of each attribute is unboxed into the
 * tag. When writing, a missing body is created with a URI from ResolveNamespace, and both
 * attributes are replaced with the tag's current values. Each direction checks the client tag's
 * runtime type first and calls the base converter last, so it is not reached when a check throws.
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
    /// <see cref="ClusterInformationTag"/>
    /// </summary>
    public class ClusterInformationTagConverter :
        ASTElementInformationTagConverter
    {
        /// <summary>
        /// Creates the client side information tag.
        /// </summary>
        /// <param name="serverInformationTag"></param>
        /// <returns></returns>
        protected override AbstractInformationTag CreateClientSideInformationTag(ITMServiceReference.InformationTag serverInformationTag)
        {
            return new ClusterInformationTag();
        }

        /// <summary>
        /// Initialize client side information tag.
        /// </summary>
        /// <param name="serverInformationTag"></param>
        /// <param name="clientInformationTag"></param>
        protected override void InitializeClientSideInformationTag(ITMServiceReference.InformationTag serverInformationTag, AbstractInformationTag clientInformationTag)
        {
            // A client tag of the wrong type is rejected here, before the casts below could throw
            // InvalidCastException instead.
            if (!(clientInformationTag is ClusterInformationTag))
            {
                throw new ArgumentException("The client information tag has not propper type.", "clientInformationTag");
            }
            // A server tag without a body cannot supply the cluster fields, so the else branch
            // throws instead of leaving them at their defaults.
            if (serverInformationTag.HasBody != null)
            {
                var body = serverInformationTag.HasBody;
                var typedInformationTag = (ClusterInformationTag)clientInformationTag;
                typedInformationTag.BodyUri = NamespaceResolver.ApplyNamespace(body.Uri);
                // Only index 0 of the attribute is read, and unboxing to int requires a boxed int
                // exactly; a long or double throws InvalidCastException.
                typedInformationTag.ClusterId =
                    (int)StructuredData.FindInDataAttribute(body.Attributes, "http://taldera.dordelix.stuba.sk/ITM/core#ClusterIdAttribute")[0];
                // The stored object is unboxed as double and then narrowed to float, so a boxed
                // float or int throws InvalidCastException. A double such as 0.123456789 is
                // rounded to float precision, about 0.12345679.
                typedInformationTag.ClusterCenterDistApprox =
                    (float)(double)StructuredData.FindInDataAttribute(body.Attributes, "http://taldera.dordelix.stuba.sk/ITM/core#ClusterCenterDistApproxAttribute")[0];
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
            if (!(clientInformationTag is ClusterInformationTag))
            {
                throw new ArgumentException("The client information tag has not proper type.", "clientInformationTag");
            }

            Body body;
            // A body is created only when the server tag has none. An existing body keeps its Uri
            // and Type, and only its cluster attributes change.
            if (serverInformationTag.HasBody == null)
            {
                body = new Body();
                body.Uri = NamespaceResolver.ResolveNamespace(((ClusterInformationTag)clientInformationTag).BodyUri);
                body.Type = "http://taldera.dordelix.stuba.sk/ITM/core#ClusterInformationTagBody";
                body.Attributes = new List<DataAttribute>();
                serverInformationTag.HasBody = body;
            }
            body = serverInformationTag.HasBody;
            // Earlier cluster attributes are removed before the current values are appended, so
            // readers find only the current entries.
            body.Attributes.RemoveAll(attribute =>
                attribute.PropertyUri == "http://taldera.dordelix.stuba.sk/ITM/core#ClusterIdAttribute" ||
                attribute.PropertyUri == "http://taldera.dordelix.stuba.sk/ITM/core#ClusterCenterDistApproxAttribute");
            // Values are wrapped as one-item lists to match the reader's index 0. For example, [A,
            // ClusterId, Dist] becomes [A, ClusterId', Dist']: other attributes stay in place and
            // the new pair is appended last.
            body.Attributes.Add(new DataAttribute
            {
                PropertyUri = "http://taldera.dordelix.stuba.sk/ITM/core#ClusterIdAttribute",
                Values = new List<object> { ((ClusterInformationTag)clientInformationTag).ClusterId },
            });
            body.Attributes.Add(new DataAttribute
            {
                PropertyUri = "http://taldera.dordelix.stuba.sk/ITM/core#ClusterCenterDistApproxAttribute",
                Values = new List<object> { ((ClusterInformationTag)clientInformationTag).ClusterCenterDistApprox },
            });

            base.InitializeServerSideInformationTag(serverInformationTag, clientInformationTag);
        }
    }
}
