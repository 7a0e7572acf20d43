using System;
using System.Reflection;

namespace Weltetra.Component.Interfaces
{
    /// <summary>
    /// Marks a class as a component of the registry.
    /// </summary>
    public interface IComponent
    {
    }

    /// <summary>
    /// A component that the registry keeps as one instance, started once and stopped on update or
    /// unregister.
    /// </summary>
    public interface IService
    {
        void StartService();
        void StopService();
    }

    /// <summary>
    /// Finds components and loads the assemblies that hold them.
    /// </summary>
    public interface IComponentLoader
    {
        string GUID { get; }
        ComponentInfo[] GetComponentsInfo();
        Assembly ReadAssembly(string assemblyFullName);
    }

    /// <summary>
    /// A component that is handed its own ComponentInfo when the registry creates it.
    /// </summary>
    public interface IComponentInfoContainer
    {
        ComponentInfo ComponentInfo { get; set; }
    }

    /// <summary>
    /// A component that is handed the registry that created it.
    /// </summary>
    public interface IComponentRegistryContainer
    {
        IComponentRegistry ComponentRegistry { get; set; }
    }
}
