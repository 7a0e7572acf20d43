using System;
using Weltetra.Component.Interfaces;

namespace Weltetra.WSFramework.IoC
{
    /// <summary>
    /// Registry calls with a GUID value, as job rows store the handler component.
    /// </summary>
    public static class WSComponentRegistryExtensions
    {
        /// <summary>
        /// Creates the component with the GUID. The registry keys components by the GUID string
        /// written in [Component]: the "D" form of the value is tried first, then the braced
        /// upper-case form.
        /// </summary>
        public static object CreateComponent(this IComponentRegistry registry, Guid guid)
        {
            string key = guid.ToString();
            if (registry.QueryComponentInfoByGUID(key) == null)
            {
                key = guid.ToString("B").ToUpperInvariant();
            }
            return registry.CreateComponent(key);
        }
    }
}
