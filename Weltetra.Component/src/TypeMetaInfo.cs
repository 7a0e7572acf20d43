/*
 * Holds the metadata of one type: its attributes, plus property and method entries built from what
 * MetaInfoResolver finds. The cache constructs it and then calls ResolveMetaInfo, which fills both
 * member dictionaries through the overridable factory methods. The counts, enumerations and
 * lookups read those dictionaries, so they work only after resolving. Properties are keyed by name
 * and methods by a key built from name and parameter types.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Weltetra.Component.Interfaces;

namespace Weltetra.Component
{
    public class TypeMetaInfo : MetaInfo, ITypeMetaInfo
    {
        protected Dictionary<string, IPropertyMetaInfo> propertiesMetaInfo;
        protected Dictionary<string, IMethodMetaInfo> methodsMetaInfo;

        protected Type resolvedType;
        protected IMetaInfoCache metaInfoCache;

        public TypeMetaInfo(): base("")
        {
        }
        /// <summary>
        /// Starts with no parent and an empty attribute map, which ResolveMetaInfo replaces.
        /// </summary>
        public TypeMetaInfo(IMetaInfoCache cache, Type typeToResolve) : base(null, typeToResolve.Name, new Dictionary<Type, List<MetaAttributeInfo>>(), typeToResolve, null)
        {
            this.metaInfoCache = cache;
            this.resolvedType = typeToResolve;
        }

        /// <summary>
        /// Override these two factories to supply custom member metadata; ResolveMetaInfo calls
        /// them once for each member the resolver returns.
        /// </summary>
        public virtual IPropertyMetaInfo CreatePropertyMetaInfo(MetaInfoResolver.MemberAttributesInfo memberAttributesInfo)
        {
            return new PropertyMetaInfo(this, memberAttributesInfo);
        }

        public virtual IMethodMetaInfo CreateMethodMetaInfo(MetaInfoResolver.MemberAttributesInfo memberAttributesInfo)
        {
            return new MethodMetaInfo(this, memberAttributesInfo);
        }



        /// <summary>
        /// Properties are built before methods. Building a method resolves its parameter types
        /// through the cache, which may create and resolve other TypeMetaInfo objects before this
        /// call returns.
        /// </summary>
        public virtual void ResolveMetaInfo()
        {
            this.attributesInfo = MetaInfoResolver.ResolveTypeAttributes(this.resolvedType, this.MetaInfoCache.BaseClassType, this.MetaInfoCache.BaseInterfaceType, this.MetaInfoCache.BaseAttributeTypes);
            Dictionary<string, MetaInfoResolver.MemberAttributesInfo> propertyAttributes = MetaInfoResolver.ResolvePropertyAttributes(this.resolvedType, this.MetaInfoCache.BaseClassType, this.MetaInfoCache.BaseInterfaceType, this.MetaInfoCache.BaseAttributeTypes);
            

            // Sized from the resolver's result, and the resolver's keys are kept exactly as given.
            this.propertiesMetaInfo = new Dictionary<string, IPropertyMetaInfo>(propertyAttributes.Count);
            foreach (KeyValuePair<string, MetaInfoResolver.MemberAttributesInfo> item in propertyAttributes)
            {
                IPropertyMetaInfo propertyMetaInfo = this.CreatePropertyMetaInfo(item.Value);
                this.propertiesMetaInfo.Add(item.Key, propertyMetaInfo);
            }

            // Lookups below rebuild a key with CreateKeyFromNameAndTypes, so they find a method
            // only when the resolver built its key in the same way from the method's name and
            // parameter types.
            Dictionary<string, MetaInfoResolver.MemberAttributesInfo> methodAttributes = MetaInfoResolver.ResolveMethodAttributes(this.resolvedType, MetaInfoCache.BaseClassType, MetaInfoCache.BaseInterfaceType, MetaInfoCache.BaseAttributeTypes);

            this.methodsMetaInfo = new Dictionary<string, IMethodMetaInfo>(methodAttributes.Count);
            foreach (KeyValuePair<string, MetaInfoResolver.MemberAttributesInfo> item in methodAttributes)
            {
                IMethodMetaInfo methodMetaInfo = this.CreateMethodMetaInfo(item.Value);
                this.methodsMetaInfo.Add(item.Key, methodMetaInfo);
            }

        }
        public IMetaInfoCache MetaInfoCache
        {
            get { return this.metaInfoCache; }
        }


        public Type ResolvedType
        {
            get { return this.resolvedType; }
        }
        
        public int PropertyCount
        {
            get { return this.propertiesMetaInfo.Count; }
        }
        public IEnumerable<IPropertyMetaInfo> Properties
        {
            get { return this.propertiesMetaInfo.Values; }
        }

        public bool HasProperty(string propertyName)
        {
            return this.propertiesMetaInfo.ContainsKey(propertyName);
        }
        /// <summary>
        /// Returns null for an unknown name instead of throwing.
        /// </summary>
        public IPropertyMetaInfo GetPropertyMetaInfo(string propertyName)
        {
            if (propertiesMetaInfo.ContainsKey(propertyName))
                return this.propertiesMetaInfo[propertyName];
            else
                return null;
        }


        public IEnumerable<IMethodMetaInfo> Methods
        {
            get { return this.methodsMetaInfo.Values; }
        }

        /// <summary>
        /// Builds the same kind of key as GetMethodMetaInfo, so both agree on which methods exist.
        /// </summary>
        public bool HasMethod(string methodName, Type[] methodParamTypes)
        {
            string key = MetaInfoResolver.CreateKeyFromNameAndTypes(methodName, methodParamTypes);
            return this.methodsMetaInfo.ContainsKey(key);
        }

        public int MethodCount
        {
            get { return this.methodsMetaInfo.Count; }
        }

        public IMethodMetaInfo GetMethodMetaInfo(string methodName, Type[] methodParamTypes)
        {
            string key = MetaInfoResolver.CreateKeyFromNameAndTypes(methodName, methodParamTypes);
            if (methodsMetaInfo.ContainsKey(key))
                return methodsMetaInfo[key];
            else
                return null;
        }
    }
}
