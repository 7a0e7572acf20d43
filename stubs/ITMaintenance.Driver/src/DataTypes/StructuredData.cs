// Stand-in for ITMaintenance.Driver (client library of the information-tag service), written from its callers in Weltetra.TaldeRa.Core.Itm/015; not the original library.
using System;
using System.Collections.Generic;
using System.Linq;
using ITMaintenance.Driver.ITMServiceReference;

namespace ITMaintenance.Driver.DataTypes
{
    /// <summary>
    /// Helpers for the attribute lists of tag bodies.
    /// </summary>
    public static class StructuredData
    {
        /// <summary>
        /// Returns the values of the attributes whose property is <paramref name="propertyUri"/> (full or prefixed),
        /// in attribute order; an empty list when there is none.
        /// </summary>
        public static List<object> FindInDataAttribute(List<DataAttribute> attributes, string propertyUri)
        {
            if (propertyUri == null)
            {
                throw new ArgumentNullException("propertyUri");
            }

            if (attributes == null)
            {
                return new List<object>();
            }

            var resolvedUri = NamespaceResolver.ResolveNamespace(propertyUri);
            return attributes
                .Where(attribute => attribute != null && NamespaceResolver.ResolveNamespace(attribute.PropertyUri) == resolvedUri)
                .SelectMany(attribute => attribute.Values ?? new List<object>())
                .ToList();
        }
    }
}
