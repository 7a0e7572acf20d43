/*
 * Metadata cache that differs from its base only in the factory below, so every type entry it
 * creates is a WFTypeMetaInfo, which drops *Specified and *Empty companion properties after
 * resolving.
 */
using System;
using Weltetra.Component;
using Weltetra.Component.Interfaces;
using Weltetra.WSFramework.Interface;

namespace Weltetra.WSFramework.Service
{

    public class WFMetaInfoCache : MetaInfoCache
    {

        public WFMetaInfoCache() { }

        public WFMetaInfoCache(Type baseInterfaceType
            , Type[] baseAttributeTypes)
            : base(baseInterfaceType, baseAttributeTypes)
        {
        }

        public WFMetaInfoCache(Type baseClassType
            , Type baseInterfaceType
            , Type[] baseAttributeTypes)
            : base(baseClassType, baseInterfaceType, baseAttributeTypes)
        {
        }

        /// <summary>
        /// Creates TypeMetaInfo from proper data
        /// </summary>
        public override ITypeMetaInfo CreateTypeMetaInfo(Type typeToResolve)
        {
            // Passing this cache gives the new entry the cache it belongs to.
            return new WFTypeMetaInfo(this, typeToResolve);
        }

    }

}
