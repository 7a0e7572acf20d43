using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Weltetra.Component.Interfaces;


namespace Weltetra.Component
{
    /// <summary>
    /// Represents component loader, providing infomration on components implemented inside some 
    /// assembly. Component loader can search whole assemblies or can use again some extended logic to
    /// filter out some types.
    /// </summary>
    public class AssemblyComponentLoader : IComponentLoader
    {
        private string m_GUID;
        private Assembly m_Assembly;
        private string m_typeNameSearchPattern;
        private string[] m_ImplementedInterfaces;
        private string[] m_Categories;
        private string m_Version;
        private string[] m_ExcludeImplementedInterfaces;
        private string[] m_ExcludeCategories;
        private string m_ExcludeVersion;

        /// <summary>
        /// Constructs new instance of AssemblyComponentLoader
        /// </summary>
        /// <param name="asm">Asssmbly to load component from</param>
        public AssemblyComponentLoader(Assembly asm)
            : this(asm, null, new string[0], null, null, null, null, null) { }

        /// <summary>
        /// Constructs new instance of AssemblyComponentLoader
        /// </summary>
        /// <param name="asm">Assembly to load component for</param>
        /// <param name="typeNameSearchPattern">Regular expression parameter used to filter names of types to look for compoenents in</param>
        public AssemblyComponentLoader(Assembly asm, string typeNameSearchPattern)
            : this(asm, typeNameSearchPattern, new string[0], null, null, null, null, null) { }


        /// <summary>
        /// Constructs new instance of AssemblyComponentLoader
        /// </summary>
        /// <param name="asm">Assembly to load components from</param>
        /// <param name="types">List of implemented interafce names</param>
        /// <param name="categories">List of required categories</param>
        /// <param name="version">Required version of component</param>
        public AssemblyComponentLoader(Assembly asm, string typeNameSearchPattern, string[] types, string[] categories, string version)
            : this(asm, typeNameSearchPattern, types, categories, version, null, null, null) { }

        /// <summary>
        /// Constructs new instance of AssemblyComponentLoader
        /// </summary>
        /// <param name="asm">Assembly to load components from</param>
        /// <param name="types">List of implemented interafce names</param>
        /// <param name="categories">List of required categories</param>
        /// <param name="version">Required version of component</param>
        /// <param name="excludeTypes">List of implemented interafce names that are not used in filtering</param>
        /// <param name="excludeCategories">List of required categories that are not used in filtering</param>
        /// <param name="excludeVersion">Version that is not used in filtering</param>
        public AssemblyComponentLoader(Assembly asm, string typeNameSearchPattern, string[] types, string[] categories, string version,
            string[] excludeTypes, string[] excludeCategories, string excludeVersion)
        {
            // A new identifier is made for every instance, so two loaders over the same assembly
            // still have different GUIDs.
            m_GUID = Guid.NewGuid().ToString();
            m_Assembly = asm;
            m_typeNameSearchPattern = typeNameSearchPattern;
            // Arrays are stored as passed, so later changes made by the caller show up in the next
            // GetComponentsInfo call.
            m_ImplementedInterfaces = types;
            m_Categories = categories;
            m_Version = version;
            m_ExcludeImplementedInterfaces = excludeTypes;
            m_ExcludeCategories = excludeCategories;
            m_ExcludeVersion = excludeVersion;
        }

        /// <summary>
        /// Unique identifier of loader instance
        /// </summary>
        public string GUID { get { return m_GUID; } }

        /// <summary>
        /// Queries types from current assembly for components and returns their ComponentInfos
        /// </summary>
        /// <returns>ComponentInfo of components</returns>
        public ComponentInfo[] GetComponentsInfo()
        {
            var list = new List<ComponentInfo>();

            // Only public types visible outside the assembly are searched. Nested types count only
            // if they are public too.
            Type[] types = m_Assembly.GetExportedTypes();

            // A null or empty pattern leaves rx null, and then every exported type is examined.
            Regex rx = null;
            if (!string.IsNullOrEmpty(m_typeNameSearchPattern))
            {
                // The pattern is compiled on each call, so an invalid pattern only throws here,
                // not in the constructor.
                rx = new Regex(m_typeNameSearchPattern);
            }

            foreach (Type t in types)
            {
                // Match is not anchored, so a pattern hits anywhere in the full name. For example,
                // "Audio" matches both "A.AudioSink" and "B.Codecs.AudioX". Add ^ and $ to the
                // pattern to require a whole-name match.
                if (rx == null || rx.Match(t.FullName).Success)
                {
                    // Each type gets its own loader, which decides whether the type offers
                    // components at all.
                    IComponentLoader loader = new TypeComponentLoader(t);
                    ComponentInfo[] cmp = loader.GetComponentsInfo() ?? new ComponentInfo[0];
                    // Only the first component of each type is tested, so all components a type
                    // reports are kept or dropped together. An empty result passes straight
                    // through and adds nothing to the list.
                    if (cmp == null || cmp.Length == 0
                        ||
                        ((m_ImplementedInterfaces == null || m_ImplementedInterfaces.Length == 0 || Utils.ImplementsInterfaces(cmp[0], m_ImplementedInterfaces))
                        && (m_Categories == null || m_Categories.Length == 0 || Utils.HasCategories(cmp[0], m_Categories))
                        && (string.IsNullOrEmpty(m_Version) || Utils.CheckVersion(cmp[0], m_Version))
                        && (m_ExcludeImplementedInterfaces == null || m_ExcludeImplementedInterfaces.Length == 0 || !Utils.ImplementsInterfaces(cmp[0], m_ExcludeImplementedInterfaces))
                        && (m_ExcludeCategories == null || m_ExcludeCategories.Length == 0 || !Utils.HasCategories(cmp[0], m_ExcludeCategories))
                        && (string.IsNullOrEmpty(m_ExcludeVersion) || !Utils.CheckVersion(cmp[0], m_ExcludeVersion))))
                    {
                        list.AddRange(cmp);
                    }
                }
            }
            return list.ToArray();
        }

        /// <summary>
        /// Assembly with etadata for GetComponentsInfo
        /// </summary>
        /// <returns>Assembly matching required version</returns>
        public Assembly ReadAssembly(string assemblyFullName)
        {
            // The name argument is not used; the assembly given at construction is always
            // returned.
            return m_Assembly;
        }
    }
}
