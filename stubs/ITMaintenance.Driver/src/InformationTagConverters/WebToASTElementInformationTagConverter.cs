// Stand-in for ITMaintenance.Driver (client library of the information-tag service), written from its callers in Weltetra.TaldeRa.Core.Itm/015; not the original library.
using System;
using System.Collections.Generic;
using ITMaintenance.Driver.DataTypes;
using ITMaintenance.Driver.InformationTags;
using ITMaintenance.Driver.ITMServiceReference;

namespace ITMaintenance.Driver.InformationTagConverters
{
    /// <summary>
    /// Converter of <see cref="WebToASTElementInformationTag"/>; the web page travels as a body attribute.
    /// </summary>
    public class WebToASTElementInformationTagConverter : ASTElementInformationTagConverter
    {
        protected override AbstractInformationTag CreateClientSideInformationTag(InformationTag serverInformationTag)
        {
            return new WebToASTElementInformationTag();
        }

        protected override void InitializeClientSideInformationTag(InformationTag serverInformationTag, AbstractInformationTag clientInformationTag)
        {
            if (!(clientInformationTag is WebToASTElementInformationTag))
            {
                throw new ArgumentException("The client information tag has not proper type.", "clientInformationTag");
            }

            if (serverInformationTag.HasBody == null)
            {
                throw new ArgumentException("The server information tag has not supported body.", "serverInformationTag");
            }

            ((WebToASTElementInformationTag)clientInformationTag).Webpage =
                (string)StructuredData.FindInDataAttribute(serverInformationTag.HasBody.Attributes, WebToASTElementInformationTag.RDFWebpage)[0];

            base.InitializeClientSideInformationTag(serverInformationTag, clientInformationTag);
        }

        protected override void InitializeServerSideInformationTag(InformationTag serverInformationTag, AbstractInformationTag clientInformationTag)
        {
            if (!(clientInformationTag is WebToASTElementInformationTag))
            {
                throw new ArgumentException("The client information tag has not proper type.", "clientInformationTag");
            }

            if (serverInformationTag.HasBody == null)
            {
                serverInformationTag.HasBody = new Body
                {
                    Type = WebToASTElementInformationTag.RDFBodyType,
                    Attributes = new List<DataAttribute>(),
                };
            }

            serverInformationTag.HasBody.Attributes.Add(new DataAttribute
            {
                PropertyUri = WebToASTElementInformationTag.RDFWebpage,
                Values = new List<object> { ((WebToASTElementInformationTag)clientInformationTag).Webpage },
            });

            base.InitializeServerSideInformationTag(serverInformationTag, clientInformationTag);
        }
    }
}
