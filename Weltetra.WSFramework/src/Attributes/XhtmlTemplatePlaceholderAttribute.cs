using System;

namespace Weltetra.WSFramework.Attributes
{
    /// <summary>
    /// This should mark template classes that can be searched for to distinguish end user/developer dll set.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple= false)]
    public class XhtmlTemplatePlaceholderAttribute : Attribute, IMetaAttribute
    {
        /// <summary>
        /// Only one instance is allowed per class, and derived classes inherit it, so each tagged
        /// template class carries exactly one name for discovery.
        /// </summary>
        public XhtmlTemplatePlaceholderAttribute(string name)
        {
            // The name is stored as passed, with no check for null, empty or duplicate values.
            Name = name;
        }

        /// <summary>
        /// Name of notification. Developer should make it internally unique. Recommended format is Xhtml-{content, doctype,...}-{block}-{part}-{discriminator}
        /// for xhtml templates.
        /// </summary>
        public string Name { get; private set; }

    }
}
