// Stand-in for ITMaintenance.Driver (client library of the information-tag service), written from its callers in Weltetra.TaldeRa.Core.Itm/015; not the original library.
using System;
using System.Collections.Generic;
using ITMaintenance.Driver.Anchoring.Selectors;
using ITMaintenance.Driver.DataTypes;
using ITMaintenance.Driver.InformationTags;
using ITMaintenance.Driver.ITMServiceReference;

namespace ITMaintenance.Driver.InformationTagConverters
{
    /// <summary>
    /// Converter of <see cref="ASTElementInformationTag"/>: the common fields plus the selector, which travels
    /// as the target's selector with its start and end index as attributes. Also converts tags of types with
    /// no registered converter.
    /// </summary>
    public class ASTElementInformationTagConverter : AbstractInformationTagConverter
    {
        /// <summary>
        /// Selector attribute holding the start index.
        /// </summary>
        public const string RDFStartIndex = "http://taldera.dordelix.stuba.sk/ITM/core#StartIndexAttribute";

        /// <summary>
        /// Selector attribute holding the end index.
        /// </summary>
        public const string RDFEndIndex = "http://taldera.dordelix.stuba.sk/ITM/core#EndIndexAttribute";

        protected override AbstractInformationTag CreateClientSideInformationTag(InformationTag serverInformationTag)
        {
            return new ASTElementInformationTag();
        }

        protected override void InitializeServerSideInformationTag(InformationTag serverInformationTag, AbstractInformationTag clientInformationTag)
        {
            base.InitializeServerSideInformationTag(serverInformationTag, clientInformationTag);

            var astTag = clientInformationTag as ASTElementInformationTag;
            if (astTag == null || astTag.Selector == null)
            {
                return;
            }

            int startIndex;
            int endIndex;
            if (astTag.Selector is TextualContextSelector)
            {
                startIndex = ((TextualContextSelector)astTag.Selector).StartIndex;
                endIndex = ((TextualContextSelector)astTag.Selector).EndIndex;
            }
            else if (astTag.Selector is LineSelector)
            {
                startIndex = ((LineSelector)astTag.Selector).StartIndex;
                endIndex = ((LineSelector)astTag.Selector).EndIndex;
            }
            else
            {
                throw new ArgumentException("The selector type is not supported.", "clientInformationTag");
            }

            if (serverInformationTag.HasTarget == null)
            {
                serverInformationTag.HasTarget = new Target();
            }

            serverInformationTag.HasTarget.HasSelector = new TargetSelector
            {
                Type = astTag.Selector.Type,
                Attributes = new List<DataAttribute>
                {
                    new DataAttribute { PropertyUri = RDFStartIndex, Values = new List<object> { startIndex } },
                    new DataAttribute { PropertyUri = RDFEndIndex, Values = new List<object> { endIndex } },
                },
            };
        }

        protected override void InitializeClientSideInformationTag(InformationTag serverInformationTag, AbstractInformationTag clientInformationTag)
        {
            base.InitializeClientSideInformationTag(serverInformationTag, clientInformationTag);

            var astTag = clientInformationTag as ASTElementInformationTag;
            if (astTag == null || serverInformationTag.HasTarget == null || serverInformationTag.HasTarget.HasSelector == null)
            {
                return;
            }

            var selector = serverInformationTag.HasTarget.HasSelector;
            var startIndex = (int)StructuredData.FindInDataAttribute(selector.Attributes, RDFStartIndex)[0];
            var endIndex = (int)StructuredData.FindInDataAttribute(selector.Attributes, RDFEndIndex)[0];
            switch (NamespaceResolver.ResolveNamespace(selector.Type))
            {
                case TextualContextSelector.RDFType:
                    astTag.Selector = new TextualContextSelector { StartIndex = startIndex, EndIndex = endIndex };
                    break;
                case LineSelector.RDFType:
                    astTag.Selector = new LineSelector { StartIndex = startIndex, EndIndex = endIndex };
                    break;
                default:
                    throw new ArgumentException("The selector type is not supported.", "serverInformationTag");
            }
        }
    }
}
