/*
 * Builds and caches one metadata object per Type, limited to types that MetaInfoResolver accepts
 * for the configured base class and interface. GetTypeMetaInfo creates an entry through the
 * overridable CreateTypeMetaInfo, stores it, then resolves it. Resolving builds member metadata
 * that calls back into this cache for parameter, return and related types, so one request can fill
 * the cache with a whole graph of types.
 */
using System;
using System.Collections.Generic;
using Weltetra.Component.Interfaces;

namespace Weltetra.Component
{
    public class MetaInfoCache : IMetaInfoCache
    {
        #region Fields

        /// <summary>
        /// Guards typesMetaInfo. C# locks are reentrant, so a resolve running on the same thread
        /// may call GetTypeMetaInfo again without blocking.
        /// </summary>
        private object typesMetaInfoLock;

        protected Type baseClassType;
        protected Type baseInterfaceType;
        protected Type[] baseAttributeTypes;

        protected Dictionary<Type, ITypeMetaInfo> typesMetaInfo;
        #endregion

        #region Ctor

        public MetaInfoCache()
        {
            this.typesMetaInfoLock = new Object();
            this.typesMetaInfo = new Dictionary<Type, ITypeMetaInfo>();
        }
        public MetaInfoCache(Type baseInterfaceType, Type[] baseAttributeTypes)
            : this()
        {
            this.baseClassType = null;
            this.baseInterfaceType = baseInterfaceType;
            this.baseAttributeTypes = baseAttributeTypes;
        }
        public MetaInfoCache(Type baseClassType, Type baseInterfaceType, Type[] baseAttributeTypes)
            : this()
        {
            this.baseClassType = baseClassType;
            this.baseInterfaceType = baseInterfaceType;
            this.baseAttributeTypes = baseAttributeTypes;
        }

        #endregion

        #region Properties

        public Type BaseClassType
        {
            get { return this.baseClassType; }
        }
        public Type BaseInterfaceType
        {
            get { return this.baseInterfaceType; }
        }
        public Type[] BaseAttributeTypes
        {
            get { return this.baseAttributeTypes; }
        }

        #endregion

        #region methods

        public virtual ITypeMetaInfo CreateTypeMetaInfo(Type typeToResolve)
        {
            return new TypeMetaInfo(this, typeToResolve);
        }

        /// <summary>
        /// Returns an empty list for non-generic types. Open generic parameters and types the
        /// resolver rejects are skipped, so the list can be shorter than the type's argument list;
        /// for an open IList&lt;T&gt; it is empty.
        /// </summary>
        public IList<ITypeMetaInfo> GetGenericTypeArgumentsMetaInfo(Type typeToResolve)
        {
            IList<ITypeMetaInfo> genericArgumentMetaInfo = new List<ITypeMetaInfo>();
            if (typeToResolve.IsGenericType)
            {
                Type[] genericArgumentTypes = typeToResolve.GetGenericArguments();
                foreach (Type typeArgument in genericArgumentTypes)
                {
                    if (typeArgument.IsGenericParameter) continue;

                    if (!MetaInfoResolver.TypeIsResolvable(typeArgument, this.baseClassType, this.baseInterfaceType)) continue;

                    ITypeMetaInfo typeArgMetaInfo = this.GetTypeMetaInfo(typeArgument);
                    genericArgumentMetaInfo.Add(typeArgMetaInfo);
                }
            }
            return genericArgumentMetaInfo;
        }

        public ITypeMetaInfo GetTypeMetaInfo(Type typeToResolve)
        {
            // Types the resolver rejects get null and are never cached.
            if (!MetaInfoResolver.TypeIsResolvable(typeToResolve, this.baseClassType, this.baseInterfaceType)) return null;

            ITypeMetaInfo retVal;
            lock (this.typesMetaInfoLock)
            {
                if (this.typesMetaInfo.TryGetValue(typeToResolve, out retVal))
                {
                    return retVal;
                }

                // Because resolving happens while the lock is held, other threads wait until the
                // whole type graph reached from this type has been built.
                retVal = this.CreateTypeMetaInfo(typeToResolve);
                this.typesMetaInfo.Add(typeToResolve, retVal);
                
                retVal.ResolveMetaInfo(); // added to cache before resolving, so that cyclic type references don't loop forever
            }
            return retVal;
        }

        /// <summary>
        /// Replaces the dictionary rather than clearing it; entries already handed out stay usable,
        /// but later requests build new ones.
        /// </summary>
        public void ClearCache()
        {
            lock (this.typesMetaInfoLock)
            {
                this.typesMetaInfo = new Dictionary<Type, ITypeMetaInfo>();
            }
        }
        #endregion
    }
}
