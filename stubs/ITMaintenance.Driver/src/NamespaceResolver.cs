// Stand-in for ITMaintenance.Driver (client library of the information-tag service), written from its callers in Weltetra.TaldeRa.Core.Itm/015; not the original library.
using System;
using System.Collections.Generic;

namespace ITMaintenance.Driver
{
    /// <summary>
    /// Turns full URIs into their prefixed form ("core:CodeTierTag") and back.
    /// Client-side tags hold prefixed type URIs; the service works with full URIs only.
    /// </summary>
    public static class NamespaceResolver
    {
        /// <summary>
        /// Known prefixes and the namespaces they stand for.
        /// </summary>
        private static readonly Dictionary<string, string> mNamespaces = new Dictionary<string, string>
        {
            { "core", "http://taldera.dordelix.stuba.sk/ITM/core#" },
        };

        /// <summary>
        /// Replaces a known namespace at the start of <paramref name="uri"/> with its prefix.
        /// A URI in no known namespace (and null) comes back unchanged.
        /// </summary>
        public static string ApplyNamespace(string uri)
        {
            if (uri == null)
            {
                return null;
            }

            foreach (var entry in mNamespaces)
            {
                if (uri.Length > entry.Value.Length && uri.StartsWith(entry.Value, StringComparison.Ordinal))
                {
                    return entry.Key + ":" + uri.Substring(entry.Value.Length);
                }
            }

            return uri;
        }

        /// <summary>
        /// Expands a known prefix ("core:X") into its namespace. Full URIs (and null) come back unchanged.
        /// </summary>
        public static string ResolveNamespace(string uri)
        {
            if (uri == null)
            {
                return null;
            }

            var index = uri.IndexOf(':');
            string ns;
            if (index > 0 && mNamespaces.TryGetValue(uri.Substring(0, index), out ns))
            {
                return ns + uri.Substring(index + 1);
            }

            return uri;
        }

        /// <summary>
        /// Returns a copy of <paramref name="constraint"/> whose URIs are in full form.
        /// </summary>
        public static InformationTagConstraint ResolveNamespaces(InformationTagConstraint constraint)
        {
            if (constraint == null)
            {
                throw new ArgumentNullException("constraint");
            }

            return new InformationTagConstraint
            {
                GeneratedBefore = constraint.GeneratedBefore,
            };
        }
    }
}
