/*
 * Extends type metadata resolution by pruning helper properties after the base pass: a property
 * named XSpecified or XEmpty is dropped whenever the type also has a property X, so code reading
 * the metadata sees only X.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Weltetra.Component;
using Weltetra.Component.Interfaces;
using Weltetra.WSFramework.Attributes;
using Weltetra.WSFramework.Entity;
using Weltetra.WSFramework.Interface;

namespace Weltetra.WSFramework.Service
{
    public class WFTypeMetaInfo : TypeMetaInfo
    {
        public WFTypeMetaInfo() { }


        /// <summary>
        /// Constructor for defining type
        /// </summary>
        /// <param name="cache">Metainfo cache the type metainfo belongs to</param>
        /// <param name="typeToResolve">Type to resolve metainfo</param>
        public WFTypeMetaInfo(IMetaInfoCache cache, Type typeToResolve)
            : base(cache, typeToResolve)
        {

        }

        public override void ResolveMetaInfo()
        {
            base.ResolveMetaInfo();

            // Keys are read by position, and Keys.Count is re-read on every pass, so removals made
            // inside the loop shrink the bound instead of letting it run past the end.
            for (int i = 0; i < propertiesMetaInfo.Keys.Count; i++)
            {
                var key = propertiesMetaInfo.Keys.ElementAt(i);
                var propertyName = propertiesMetaInfo[key].Name;

                // Remove properties *Specified
                if (propertyName.EndsWith("Specified"))
                {
                    // For example "AmountSpecified" gives "Amount"; the entry is dropped only when
                    // HasProperty finds that name.
                    var originalPropertyName = propertyName.Substring(0, propertyName.Length - "Specified".Length);
                    if (HasProperty(originalPropertyName))
                    {
                        propertiesMetaInfo.Remove(key);
                        // After a removal i is stepped back, so the loop revisits this index
                        // rather than advancing past the entry that now sits there.
                        i--;                   
                    }
                }

                // Remove properties *Empty
                if (propertyName.EndsWith("Empty"))
                {
                    var originalPropertyName = propertyName.Substring(0, propertyName.Length - "Empty".Length);
                    if (HasProperty(originalPropertyName))
                    {
                        propertiesMetaInfo.Remove(key);
                        i--;
                    }
                }
                
            }
        }

    }

}
