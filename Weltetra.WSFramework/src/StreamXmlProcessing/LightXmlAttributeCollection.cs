using System;
using System.Collections.Generic;

namespace Weltetra.WSFramework.StreamXmlProcessing
{
    /// <summary>
    /// Collection of all element attributes. Supports searching by name 
    /// and namespace.
    /// </summary>
    public class LightXmlAttributeCollection : System.Collections.ObjectModel.ReadOnlyCollection<LightXmlAttribute>
    {
        /// <summary>
        /// Indexer, that can return attribute by name and namespace.
        /// </summary>
        /// <param name="localName">Name of attribute.</param>
        /// <param name="namespaceUri">Namespace of attribute.</param>
        /// <returns>Attribute instance or null.</returns>
        public LightXmlAttribute this[string localName, string namespaceUri]
        {
            get
            {
                // Linear scan; the first match wins when several attributes share a name and
                // namespace. Strings compare ordinally and case-sensitively. A null namespaceUri
                // matches only attributes whose NamespaceUri is null, not empty.
                for (int i = 0; i < Count; i++)
                {
                    // i is an int, so this calls the inherited position indexer, not a name
                    // indexer.
                    LightXmlAttribute attribute = this[i];
                    if (attribute.LocalName == localName && attribute.NamespaceUri == namespaceUri)
                    {
                        return attribute;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Indexer, that can return attribute by name.
        /// </summary>
        /// <param name="localName">Name of attribute.</param>
        /// <returns>Attribute instance or null.</returns>
        public LightXmlAttribute this[string localName]
        {
            get
            {
                for (int i = 0; i < Count; i++)
                {
                    LightXmlAttribute attribute = this[i];
                    // The namespace is ignored, so the first attribute with this local name in any
                    // namespace is returned.
                    if (attribute.LocalName == localName)
                    {
                        return attribute;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="attributes">List of attributes.</param>
        public LightXmlAttributeCollection(IList<LightXmlAttribute> attributes)
            : base(attributes)
        {
        }
    }
}
