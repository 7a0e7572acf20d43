/*
 * Serves type metadata from one cache held in a static field, so every instance shares it.
 * StartService builds that cache and must run before GetMetaInfo, which asks the cache for a type
 * and turns a missing entry into an ArgumentException.
 */
using System;
using System.ComponentModel;
using Weltetra.WSFramework.Interface;
using Weltetra.WSFramework.Entity;
using Weltetra.WSFramework.IoC;
using Weltetra.Gems.Trace;
using Weltetra.Component.Interfaces;

namespace Weltetra.WSFramework.Service
{
    [Component]
    public class MetaInfoCacheService : IWSMetaInfoCacheService, IService
    {
        #region IService Members

        static IMetaInfoCache _metaInfoCache;

        public virtual void StartService()
        {
            // Each call replaces the shared cache for all instances, passing IMetaClass,
            // IMetaInterface and IMetaAttribute as the constructor's baseClassType,
            // baseInterfaceType and baseAttributeTypes.
            _metaInfoCache = new WFMetaInfoCache(typeof(IMetaClass)
                , typeof(IMetaInterface)
                , new Type[]{typeof(Attributes.IMetaAttribute)});
        }

        public virtual void StopService()
        {

        }

        #endregion

        public ITypeMetaInfo GetMetaInfo(Type type)
        {
            ITypeMetaInfo typeMetaInfo;
            
            typeMetaInfo = _metaInfoCache.GetTypeMetaInfo(type);
            if (typeMetaInfo == null)
            {
                throw new ArgumentException(string.Format("Cannot find metainfo for type '{0}'", type.FullName));
            }
            return typeMetaInfo;
        }




    }

}
