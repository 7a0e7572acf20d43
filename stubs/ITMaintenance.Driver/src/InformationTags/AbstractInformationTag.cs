// Stand-in for ITMaintenance.Driver (client library of the information-tag service), written from its callers in Weltetra.TaldeRa.Core.Itm/015; not the original library.
using System;

namespace ITMaintenance.Driver.InformationTags
{
    /// <summary>
    /// Client-side form of an information tag: a typed piece of information attached to a target element.
    /// </summary>
    public abstract class AbstractInformationTag
    {
        /// <summary>
        /// Gets or sets the URI of the tag; the service assigns it when the tag is added.
        /// </summary>
        public string Uri { get; set; }

        /// <summary>
        /// Gets or sets the type URI of the tag (prefixed form, see <see cref="NamespaceResolver.ApplyNamespace"/>).
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// Gets or sets the time the service stored this version of the tag.
        /// </summary>
        public DateTime Generated { get; set; }

        /// <summary>
        /// Gets or sets the URI of the tagged element.
        /// </summary>
        public string TargetElement { get; set; }

        /// <summary>
        /// Equality of the common tag state.
        /// </summary>
        public static bool operator ==(AbstractInformationTag first, AbstractInformationTag second)
        {
            if (object.ReferenceEquals(first, second))
            {
                return true;
            }

            if (object.ReferenceEquals(first, null) || object.ReferenceEquals(second, null))
            {
                return false;
            }

            return first.Uri == second.Uri
                && first.Type == second.Type
                && first.Generated == second.Generated
                && first.TargetElement == second.TargetElement;
        }

        public static bool operator !=(AbstractInformationTag first, AbstractInformationTag second)
        {
            return !(first == second);
        }

        public override bool Equals(object obj)
        {
            return obj is AbstractInformationTag && this == (AbstractInformationTag)obj;
        }

        public override int GetHashCode()
        {
            return Uri == null ? 0 : Uri.GetHashCode();
        }
    }
}
