/*
 * Describes one method for the metadata cache. On creation it looks up the metadata of each
 * parameter type through the owning type's cache and stores it under the parameter's name. Return
 * type metadata is requested from that cache each time it is asked for, and the cache returns the
 * stored entry.
 */
using System.Collections.Generic;
using System.Reflection;
using Weltetra.Component.Interfaces;

namespace Weltetra.Component
{
    public class MethodMetaInfo: MetaInfo, IMethodMetaInfo
    {
        // parameters types

        protected Dictionary<string, ITypeMetaInfo> parameterTypesMetaInfo; // by param name


        public MethodMetaInfo(): base("")
        {
        }
        internal MethodMetaInfo(ITypeMetaInfo parent, MetaInfoResolver.MemberAttributesInfo memberAttributesInfo)
            : base(parent, memberAttributesInfo.MemberInfo.Name, memberAttributesInfo.AttributesInfo, memberAttributesInfo.MemberInfo.DeclaringType, memberAttributesInfo.MemberInfo)
        {
            this.parameterTypesMetaInfo = new Dictionary<string, ITypeMetaInfo>();


            MethodInfo methodInfo = this.declaringMember as MethodInfo;
            ITypeMetaInfo parentTypeMetaInfo = this.ParentMetaInfo as ITypeMetaInfo;

            // Parameters whose type the cache rejects are still added with a null value, so
            // ParameterCount counts every parameter. A parameter of the method's own declaring
            // type gets that type's cached entry even while that entry is still being resolved.
            foreach (ParameterInfo paramInfo in methodInfo.GetParameters())
            {
                ITypeMetaInfo paramTypeMetaInfo = parentTypeMetaInfo.MetaInfoCache.GetTypeMetaInfo(paramInfo.ParameterType);
                this.parameterTypesMetaInfo.Add(paramInfo.Name, paramTypeMetaInfo);
            }
        }

        public ITypeMetaInfo GetReturnTypeMetaInfo()
        {
            MethodInfo methodInfo = this.declaringMember as MethodInfo;
            ITypeMetaInfo parentTypeMetaInfo = this.ParentMetaInfo as ITypeMetaInfo;


            // The cache gives back the same object on repeated calls, or null when the resolver
            // rejects the return type.
            return parentTypeMetaInfo.MetaInfoCache.GetTypeMetaInfo(methodInfo.ReturnType);
        }

        public IList<ITypeMetaInfo> GetReturnTypeGenericArgumentsMetaInfo()
        {
            MethodInfo methodInfo = this.declaringMember as MethodInfo;
            ITypeMetaInfo parentTypeMetaInfo = this.ParentMetaInfo as ITypeMetaInfo;

            return parentTypeMetaInfo.MetaInfoCache.GetGenericTypeArgumentsMetaInfo(methodInfo.ReturnType);
        }



        public int ParameterCount
        {
            get { return this.parameterTypesMetaInfo.Count; }
        }
        public IEnumerable<ITypeMetaInfo> ParameterTypesMetaInfo
        {
            get { return this.parameterTypesMetaInfo.Values; }
        }

        public bool HasParameter(string parameterName)
        {
            return this.parameterTypesMetaInfo.ContainsKey(parameterName);
        }
        /// <summary>
        /// Throws KeyNotFoundException for an unknown name, so callers check HasParameter first.
        /// </summary>
        public ITypeMetaInfo GetParameterTypeMetaInfo(string parameterName)
        {
            return this.parameterTypesMetaInfo[parameterName];
        }
    }
}
