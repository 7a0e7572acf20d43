// Stand-in for ITMaintenance.Driver (client library of the information-tag service), written from its callers in Weltetra.TaldeRa.Core.Itm/015; not the original library.
using ITMaintenance.Driver.Anchoring.Selectors;

namespace ITMaintenance.Driver.InformationTags
{
    /// <summary>
    /// Tag attached to an AST element (a code entity version); the selector narrows it to a part of the element.
    /// </summary>
    public class ASTElementInformationTag : AbstractInformationTag
    {
        /// <summary>
        /// RDF type of a plain AST element tag.
        /// </summary>
        public const string RDFType = "http://taldera.dordelix.stuba.sk/ITM/core#ASTElementInformationTag";

        public ASTElementInformationTag()
        {
            Type = NamespaceResolver.ApplyNamespace(RDFType);
        }

        /// <summary>
        /// Gets or sets the part of the target element the tag covers; null means the whole element.
        /// </summary>
        public AbstractSelector Selector { get; set; }

        /// <summary>
        /// Equality of the common tag state and the selector.
        /// </summary>
        public static bool operator ==(ASTElementInformationTag first, ASTElementInformationTag second)
        {
            if (object.ReferenceEquals(first, second))
            {
                return true;
            }

            if (object.ReferenceEquals(first, null) || object.ReferenceEquals(second, null))
            {
                return false;
            }

            return (AbstractInformationTag)first == (AbstractInformationTag)second
                && object.Equals(first.Selector, second.Selector);
        }

        public static bool operator !=(ASTElementInformationTag first, ASTElementInformationTag second)
        {
            return !(first == second);
        }

        public override bool Equals(object obj)
        {
            return obj is ASTElementInformationTag && this == (ASTElementInformationTag)obj;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
