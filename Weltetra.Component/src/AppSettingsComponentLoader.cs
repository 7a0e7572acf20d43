using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Reflection;
using Weltetra.Component.Interfaces;

namespace Weltetra.Component
{
    /// <summary>
    /// Components named in the application's appSettings, one key each:
    /// <c>ComponentRegistry.Component.&lt;Name&gt;.&lt;n&gt;</c> = <c>"[&lt;types&gt;;]&lt;type&gt;"</c>.
    /// The component is registered under the alias &lt;Name&gt;; n numbers the components of one
    /// name. &lt;type&gt; is an assembly-qualified type name, or the full or short name of a
    /// component the inner loader found; &lt;types&gt; (comma-separated, full or short names) are
    /// the interfaces and base types it is found as, all of its own when left out. The inner
    /// loader's components come first; one that a key names is replaced by the key's entry.
    /// Example: <c>&lt;add key="ComponentRegistry.Component.Orders.0" value="IRestService;Shop.OrderService, Shop" /&gt;</c>
    /// </summary>
    public class AppSettingsComponentLoader : IComponentLoader
    {
        public const String KeyPrefix = "ComponentRegistry.Component.";

        private String m_GUID;
        private IComponentLoader m_innerLoader;
        private Dictionary<String, Assembly> m_Assemblies = new Dictionary<String, Assembly>();

        public AppSettingsComponentLoader()
            : this(null)
        {
        }

        /// <param name="innerLoader">Loader whose components are registered too and can be named
        /// by their short names; may be null.</param>
        public AppSettingsComponentLoader(IComponentLoader innerLoader)
        {
            m_GUID = Guid.NewGuid().ToString();
            m_innerLoader = innerLoader;
        }

        public string GUID
        {
            get
            {
                return m_GUID;
            }
        }

        public ComponentInfo[] GetComponentsInfo()
        {
            ComponentInfo[] innerInfos = m_innerLoader != null ? m_innerLoader.GetComponentsInfo() : new ComponentInfo[0];
            List<ComponentInfo> configured = new List<ComponentInfo>();
            m_Assemblies.Clear();

            foreach (String key in ConfigurationManager.AppSettings.AllKeys)
            {
                if (!key.StartsWith(KeyPrefix) || key.LastIndexOf('.') < KeyPrefix.Length)
                {
                    continue;
                }
                String value = ConfigurationManager.AppSettings[key];
                int separator = value.IndexOf(';');
                String typeName = value.Substring(separator + 1).Trim();
                Type type = FindType(typeName, innerInfos);
                if (type == null)
                {
                    throw new ComponentRegistrationError(String.Format("Type <{0}> of appSettings key <{1}> not found", typeName, key));
                }

                ComponentInfo info = Utils.CreateComponentInfo(type, false);
                info.Alias = key.Substring(KeyPrefix.Length, key.LastIndexOf('.') - KeyPrefix.Length);
                if (separator >= 0)
                {
                    String[] types = value.Substring(0, separator).Split(',').Select(t => t.Trim()).ToArray();
                    // The component's own type stays, so it can always be asked for by its class.
                    info.ImplementedInterfaces = info.ImplementedInterfaces.Where(i => IsNamed(i, types)).ToList();
                    info.ImplementedTypes = info.ImplementedTypes.Where(t => t == type.FullName || IsNamed(t, types)).ToList();
                }
                m_Assemblies[type.Assembly.FullName] = type.Assembly;
                configured.Add(info);
            }

            return innerInfos.Where(i => !configured.Any(c => c.TypeFullName == i.TypeFullName)).Concat(configured).ToArray();
        }

        public Assembly ReadAssembly(String assemblyFullName)
        {
            Assembly assembly;
            if (m_Assemblies.TryGetValue(assemblyFullName, out assembly))
            {
                return assembly;
            }
            return m_innerLoader != null ? m_innerLoader.ReadAssembly(assemblyFullName) : null;
        }

        /// <summary>
        /// An assembly-qualified name is loaded as such; otherwise the name must be the full or
        /// short name of exactly one of the inner loader's components.
        /// </summary>
        private Type FindType(String typeName, ComponentInfo[] innerInfos)
        {
            Type type = Type.GetType(typeName, false);
            if (type != null)
            {
                return type;
            }
            ComponentInfo[] matches = innerInfos.Where(i => IsNamed(i.TypeFullName, new String[] { typeName })).ToArray();
            if (matches.Length > 1)
            {
                throw new ComponentAmbiguousError(String.Format("Ambiguous components found by name <{0}>", typeName));
            }
            if (matches.Length == 0)
            {
                return null;
            }
            return m_innerLoader.ReadAssembly(matches[0].AssemblyFullName).GetType(matches[0].TypeFullName);
        }

        private static bool IsNamed(String fullName, String[] names)
        {
            String shortName = fullName.Substring(Math.Max(fullName.LastIndexOf('.'), fullName.LastIndexOf('+')) + 1);
            return names.Contains(fullName) || names.Contains(shortName);
        }
    }
}
