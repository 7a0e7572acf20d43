using System;
using System.Collections.Generic;

namespace Weltetra.Component.Interfaces
{
    /// <summary>
    /// Returning false skips the component.
    /// </summary>
    public delegate bool BeforeRegisterComponentDelegate(IComponentRegistry registry, ComponentInfo info);
    public delegate void AfterRegisterComponentDelegate(IComponentRegistry registry, ComponentInfo info);
    public delegate void BeforeUpdateComponentDelegate(IComponentRegistry registry, ComponentInfo oldInfo, ComponentInfo newInfo);
    public delegate void AfterUpdateComponentDelegate(IComponentRegistry registry, ComponentInfo oldInfo, ComponentInfo newInfo);
    public delegate void BeforeUnregisterComponentDelegate(IComponentRegistry registry, ComponentInfo info);
    public delegate void AfterUnregisterComponentDelegate(IComponentRegistry registry, ComponentInfo info);

    /// <summary>
    /// Looks up, creates and notifies components.
    /// </summary>
    public interface IComponentAPI
    {
        void Subscribe(object subscriber, string methodName, params Type[] subjectTypes);
        void Unsubscribe(object subscriber, string methodName, params Type[] subjectTypes);
        void Notify(object[] subjects);

        ComponentInfo[] QueryComponentsInfo(Type type);
        ComponentInfo[] QueryComponentsInfo(Type[] types, Type[] categories);
        ComponentInfo[] QueryComponentsInfo(Type[] types, Type[] categories, bool requireAllCategories);
        ComponentInfo[] QueryComponentsInfo(string type);
        ComponentInfo[] QueryComponentsInfo(string[] types, string[] categories);
        ComponentInfo[] QueryComponentsInfo(string[] types, string[] categories, bool requireAllCategories);
        ComponentInfo[] QueryComponentsInfo(Type[] types, Type[] excludeTypes, Type[] categories, Type[] excludeCategories);
        ComponentInfo[] QueryComponentsInfo(Type[] types, Type[] excludeTypes, Type[] categories, Type[] excludeCategories, bool requireAllCategories);
        ComponentInfo[] QueryComponentsInfo(string[] types, string[] excludeTypes, string[] categories, string[] excludeCategories);
        ComponentInfo[] QueryComponentsInfo(string[] types, string[] excludeTypes, string[] categories, string[] excludeCategories, bool requireAllCategories);
        ComponentInfo QueryComponentInfoByName(string fullClassName);
        ComponentInfo[] QueryComponentsInfoByName(string[] fullClassNames);
        ComponentInfo QueryComponentInfoByGUID(string guid);
        ComponentInfo[] QueryComponentsInfoByGUID(string[] guids);

        Type GetComponentType(string guid);
        object CreateComponent(string guid);
        object CreateComponentWithParams(string guid, object[] constructorParams);

        T GetComponent<T>() where T : class;
        T GetComponent<T>(Type[] categories) where T : class;
        T GetComponent<T>(Type[] categories, string alias) where T : class;
        T GetComponent<T>(Type[] categories, string alias, T defaultComponent) where T : class;
        T GetComponent<T>(Type[] categories, string alias, bool requireAllCategories) where T : class;
        T GetComponent<T>(Type[] categories, string alias, bool requireAllCategories, T defaultComponent) where T : class;
        T GetComponent<T>(string guid) where T : class;
        T GetComponentWithParams<T>(object[] constructorParams) where T : class;
        T GetComponentWithParams<T>(Type[] categories, object[] constructorParams) where T : class;
        T GetComponentWithParams<T>(Type[] categories, string alias, object[] constructorParams) where T : class;
        T GetComponentWithParams<T>(Type[] categories, string alias, T defaultComponent, object[] constructorParams) where T : class;
        T GetComponentWithParams<T>(Type[] categories, string alias, bool requireAllCategories, object[] constructorParams) where T : class;
        T GetComponentWithParams<T>(Type[] categories, string alias, bool requireAllCategories, T defaultComponent, object[] constructorParams) where T : class;
        T GetComponentWithParams<T>(string guid, object[] constructorParams) where T : class;

        IList<T> GetServices<T>() where T : class;
        IList<T> GetServices<T>(Type[] categories) where T : class;
        IList<T> GetServices<T>(Type[] categories, string alias) where T : class;
        IList<T> GetServices<T>(Type[] categories, string alias, bool requireAllCategories) where T : class;
        T GetService<T>() where T : class;
        T GetService<T>(Type[] categories) where T : class;
        T GetService<T>(Type[] categories, string alias) where T : class;
        T GetService<T>(Type[] categories, string alias, T defaultService) where T : class;
        T GetService<T>(Type[] categories, string alias, bool requireAllCategories) where T : class;
        T GetService<T>(Type[] categories, string alias, bool requireAllCategories, T defaultService) where T : class;
        T GetService<T>(string guid) where T : class;
    }

    /// <summary>
    /// The registry: registers components from loaders and raises an event around each change.
    /// </summary>
    public interface IComponentRegistry : IComponentAPI
    {
        event BeforeRegisterComponentDelegate BeforeRegisterComponentEvent;
        event AfterRegisterComponentDelegate AfterRegisterComponentEvent;
        event BeforeUpdateComponentDelegate BeforeUpdateComponentEvent;
        event AfterUpdateComponentDelegate AfterUpdateComponentEvent;
        event BeforeUnregisterComponentDelegate BeforeUnregisterComponentEvent;
        event AfterUnregisterComponentDelegate AfterUnregisterComponentEvent;

        ComponentInfo RegisterComponent(Type type, string guid, Type[] categories, string alias);
        ComponentInfo RegisterService(object service, string guid, Type[] categories, string alias);
        ComponentInfo[] RegisterComponents();
        ComponentInfo[] RegisterComponents(IComponentLoader componentLoader);
        void UnregisterComponent(string guid);
    }
}
