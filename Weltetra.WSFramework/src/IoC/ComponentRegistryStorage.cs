using Weltetra.Component.Interfaces;

namespace Weltetra.WSFramework.IoC
{
    /// <summary>
    /// Holds the one component registry that the framework resolves its services and components
    /// from. The host sets Instance at start-up, before any framework code runs.
    /// </summary>
    public static class ComponentRegistryStorage
    {
        /// <summary>
        /// The registry in use; null until the host sets it.
        /// </summary>
        public static IComponentRegistry Instance { get; set; }
    }
}
