using System;
using System.Collections.Generic;
using System.Reflection;

namespace Weltetra.Component.Interfaces
{
    /// <summary>
    /// One attribute found on a type or member.
    /// </summary>
    public interface IMetaAttributeInfo
    {
        Type DeclaringType { get; }
        MemberInfo DeclaringMember { get; }
        object Attribute { get; }
    }

    /// <summary>
    /// The attributes of a type, property or method, indexed by attribute type.
    /// </summary>
    public interface IMetaInfo
    {
        string Name { get; }
        Type DeclaringType { get; }
        MemberInfo DeclaringMember { get; }
        IMetaInfo ParentMetaInfo { get; }

        bool DeleteAttribute(object attribute);
        void AddAttribute(object newAttribute);
        void AddAttribute(object newAttribute, bool throwExceptionOnConflict);
        void AddAttributes(IMetaInfo metaInfo);
        IList<Type> GetAttributeTypes();
        IList<Type> GetAttributeTypes(Type baseType);
        IList<Type> GetAttributeTypes<T>();
        bool HasAttribute(Type baseType);
        bool HasAttribute<T>();
        IList<object> GetAttributesOfType(Type type);
        IList<object> GetAttributes(Type baseType);
        IList<T> GetAttributes<T>();
        IList<IMetaAttributeInfo> GetAttributesInfo(Type baseType);
        IList<IMetaAttributeInfo> GetAttributesInfo<T>();
        object GetAttribute(Type baseType);
        T GetAttribute<T>() where T : class;
        object GetAttribute(Type baseType, object defaultAttribute);
        T GetAttribute<T>(T defaultAttribute) where T : class;
        IMetaAttributeInfo GetAttributeInfo(Type baseType);
        IMetaAttributeInfo GetAttributeInfo<T>();
    }

    public interface IPropertyMetaInfo : IMetaInfo
    {
        ITypeMetaInfo GetPropertyTypeMetaInfo();
        IList<ITypeMetaInfo> GetPropertyTypeGenericArgumentsMetaInfo();
    }

    public interface IMethodMetaInfo : IMetaInfo
    {
        ITypeMetaInfo GetReturnTypeMetaInfo();
        IList<ITypeMetaInfo> GetReturnTypeGenericArgumentsMetaInfo();
        int ParameterCount { get; }
        IEnumerable<ITypeMetaInfo> ParameterTypesMetaInfo { get; }
        bool HasParameter(string parameterName);
        ITypeMetaInfo GetParameterTypeMetaInfo(string parameterName);
    }

    public interface ITypeMetaInfo : IMetaInfo
    {
        IMetaInfoCache MetaInfoCache { get; }
        Type ResolvedType { get; }
        int PropertyCount { get; }
        IEnumerable<IPropertyMetaInfo> Properties { get; }
        bool HasProperty(string propertyName);
        IPropertyMetaInfo GetPropertyMetaInfo(string propertyName);
        IEnumerable<IMethodMetaInfo> Methods { get; }
        int MethodCount { get; }
        bool HasMethod(string methodName, Type[] methodParamTypes);
        IMethodMetaInfo GetMethodMetaInfo(string methodName, Type[] methodParamTypes);
        void ResolveMetaInfo();
    }

    /// <summary>
    /// Resolves and keeps the meta information of types, filtered by base class, base interface
    /// and attribute types.
    /// </summary>
    public interface IMetaInfoCache
    {
        Type BaseClassType { get; }
        Type BaseInterfaceType { get; }
        Type[] BaseAttributeTypes { get; }
        ITypeMetaInfo CreateTypeMetaInfo(Type typeToResolve);
        IList<ITypeMetaInfo> GetGenericTypeArgumentsMetaInfo(Type typeToResolve);
        ITypeMetaInfo GetTypeMetaInfo(Type typeToResolve);
        void ClearCache();
    }
}
