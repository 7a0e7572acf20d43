/*
 * Finds component types in assemblies on disk without loading those assemblies, then loads a
 * chosen assembly on demand. GetComponentsInfo reads each candidate file's metadata with
 * Mono.Cecil and turns each type into a ComponentInfo through Utils. It keeps the types that pass
 * the name pattern and the include and exclude filters given to the constructor. While scanning,
 * it records each assembly's full name and file path. ReadAssembly later uses that map to load an
 * assembly, once per name, through the overridable LoadAssembly, so GetComponentsInfo must run
 * first, and each new scan replaces the map.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Weltetra.Component.Interfaces;
using Mono.Cecil;
using Mono.Cecil.Rocks;

namespace Weltetra.Component
{
    public class FileSystemComponentLoader : IComponentLoader
    {
        #region Helper class
        /// <summary>
        /// Pairs an assembly's file path with its loaded Assembly, which stays null until
        /// ReadAssembly first asks for it.
        /// </summary>
        private class Info
        {
            public String Path;
            public Assembly Assembly;
        }
        #endregion

        /// <summary>
        /// Created new for each loader instance, so two loaders over the same folder still report
        /// different GUIDs.
        /// </summary>
        private String m_GUID;
        private String m_folderOrFilePath;
        private String m_fileSearchPattern;
        private String m_typeSearchPattern;
        private String[] m_Types;
        private String[] m_Categories;
        private String m_Version;
        private String[] m_ExcludeTypes;
        private String[] m_ExcludeCategories;
        private String m_ExcludeVersion;
        /// <summary>
        /// Keyed by assembly full name; null until GetComponentsInfo runs, and rebuilt from scratch
        /// by each call to it.
        /// </summary>
        Dictionary<String, Info> m_AssembliesInfo;

        /// <summary>
        /// The shorter constructors pass an empty types array and nulls; each filter check below
        /// skips a null or empty value, so these filters are switched off rather than rejecting
        /// everything.
        /// </summary>
        public FileSystemComponentLoader(String folderOrFilePath)
            : this(folderOrFilePath, null, null, new String[0], null, null, null, null, null)
        {
        }
        public FileSystemComponentLoader(String folderOrFilePath, String fileSearchPattern)
            : this(folderOrFilePath, fileSearchPattern, null, new String[0], null, null, null, null, null)
        {
        }
        public FileSystemComponentLoader(String folderOrFilePath, String fileSearchPattern, String typeSearchPattern)
            : this(folderOrFilePath, fileSearchPattern, typeSearchPattern, new String[0], null, null, null, null, null)
        {
        }
        public FileSystemComponentLoader(
            String folderOrFilePath,
            String fileSearchPattern,
            String typeSearchPattern,
            String[] types,
            String[] categories,
            String version)
            : this(folderOrFilePath, fileSearchPattern, typeSearchPattern, types, categories, version, null, null, null)
        {
        }
        public FileSystemComponentLoader(
            String folderOrFilePath,
            String fileSearchPattern,
            String typeSearchPattern,
            String[] types,
            String[] categories,
            String version,
            String[] excludeTypes,
            String[] excludeCategories,
            String excludeVersion)
        {
            m_GUID = Guid.NewGuid().ToString();
            m_folderOrFilePath = folderOrFilePath;
            m_fileSearchPattern = fileSearchPattern;
            m_typeSearchPattern = typeSearchPattern;
            m_Types = types;
            m_Categories = categories;
            m_Version = version;
            m_ExcludeTypes = excludeTypes;
            m_ExcludeCategories = excludeCategories;
            m_ExcludeVersion = excludeVersion;
            m_AssembliesInfo = null;
        }

        /// <summary>
        /// By default uses Assembly.LoadFrom, override this to define custom assembly loading behavior
        /// </summary>
        /// <param name="folderOrFilePath">assembly path</param>
        /// <returns>assembly</returns>
        public virtual Assembly LoadAssembly(String folderOrFilePath)
        {
            return Assembly.LoadFrom(folderOrFilePath);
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
            List<ComponentInfo> componentsInfo = new List<ComponentInfo>();
            m_AssembliesInfo = new Dictionary<String, Info>();

            // A null or empty file pattern falls back to all DLLs; the field itself is
            // overwritten, so later calls keep this default.
            if (String.IsNullOrEmpty(m_fileSearchPattern))
            {
                m_fileSearchPattern = "*.dll";
            }
            // The type pattern is an unanchored regex, so "Service" keeps any type whose converted
            // full name contains that text anywhere.
            Regex regex = null;
            if (!String.IsNullOrEmpty(m_typeSearchPattern))
            {
                regex = new Regex(m_typeSearchPattern);
            }

            String folder;
            String searchPattern;
            // A folder is searched with the file pattern, while a single file is searched in its
            // own folder with its file name as the pattern, so m_fileSearchPattern plays no part
            // for a file path.
            if (Directory.Exists(m_folderOrFilePath))
            {
                folder = m_folderOrFilePath;
                searchPattern = m_fileSearchPattern;
            }
            else if (File.Exists(m_folderOrFilePath))
            {
                folder = Path.GetDirectoryName(Path.GetFullPath(m_folderOrFilePath));
                searchPattern = Path.GetFileName(m_folderOrFilePath);
            }
            else
            {
                throw new ArgumentException(String.Format("Invalid path specified [{0}]", m_folderOrFilePath));
            }

            // A resolver that searches the folder is given to every module read below, so
            // references between scanned assemblies resolve.
            DefaultAssemblyResolver assemblyResolver = new DefaultAssemblyResolver();
            if (!(assemblyResolver.GetSearchDirectories()).Contains(folder))
            {
                assemblyResolver.AddSearchDirectory(folder);
            }

            // Only the top folder is scanned, never its subfolders.
            foreach (String assemblyPath in Directory.GetFiles(folder, searchPattern, SearchOption.TopDirectoryOnly))
            {
                // GetAssemblyName throws BadImageFormatException for files that are not managed
                // assemblies, such as native DLLs, so those files are skipped before Cecil reads
                // them.
                try
                {
                    AssemblyName.GetAssemblyName(assemblyPath);
                }
                catch (BadImageFormatException)
                {
                    continue;
                }

                // Cecil reads metadata only, so scanning does not load the assembly into the
                // process; the shared resolver lets references to other assemblies in the folder
                // resolve.
                ModuleDefinition moduleDef = ModuleDefinition.ReadModule(assemblyPath, new ReaderParameters { AssemblyResolver = assemblyResolver });
                // Add throws if two scanned files carry the same assembly full name; the path is
                // kept so that ReadAssembly can load the assembly later.
                m_AssembliesInfo.Add(moduleDef.Assembly.Name.FullName, new Info { Path = assemblyPath, Assembly = null });
                // GetAllTypes also yields nested types, so they are matched and filtered like
                // top-level ones.
                foreach (TypeDefinition typeDef in moduleDef.GetAllTypes())
                {
                    if ((regex != null) && (!regex.Match(Utils.FullNameFromCecilToReflection(typeDef.FullName)).Success))
                    {
                        continue;
                    }
                    // A null result means Utils did not describe the type as a component, so it is
                    // dropped before any filter runs.
                    ComponentInfo componentInfo = Utils.CreateComponentInfo(typeDef, true);
                    if (componentInfo == null)
                    {
                        continue;
                    }
                    // Include filters apply only when set, and a type must pass each one that is
                    // set; with types {"IFoo"} and version "1.0", only types accepted by both
                    // ImplementsInterfaces for IFoo and CheckVersion for 1.0 remain.
                    if ((m_Types != null) && (m_Types.Length > 0) && (!Utils.ImplementsInterfaces(componentInfo, m_Types)))
                    {
                        continue;
                    }
                    if ((m_Categories != null) && (m_Categories.Length > 0) && (!Utils.HasCategories(componentInfo, m_Categories)))
                    {
                        continue;
                    }
                    if ((!String.IsNullOrEmpty(m_Version)) && (!Utils.CheckVersion(componentInfo, m_Version)))
                    {
                        continue;
                    }

                    // An exclude filter drops a type when it matches. Exclude filters run after
                    // the include filters, so a type matched by both an include and an exclude
                    // filter is dropped.
                    if ((m_ExcludeTypes != null) && (m_ExcludeTypes.Length > 0) && (Utils.ImplementsInterfaces(componentInfo, m_ExcludeTypes)))
                    {
                        continue;
                    }
                    if ((m_ExcludeCategories != null) && (m_ExcludeCategories.Length > 0) && (Utils.HasCategories(componentInfo, m_ExcludeCategories)))
                    {
                        continue;
                    }
                    if ((!String.IsNullOrEmpty(m_ExcludeVersion)) && (Utils.CheckVersion(componentInfo, m_ExcludeVersion)))
                    {
                        continue;
                    }

                    componentsInfo.Add(componentInfo);
                }
            }

            return componentsInfo.ToArray();
        }

        /// <summary>
        /// Returns null for a name the last scan did not record. The first request for a name loads
        /// the assembly and stores it in Info, so later calls return the same Assembly.
        /// </summary>
        public Assembly ReadAssembly(String assemblyFullName)
        {
            if (m_AssembliesInfo.ContainsKey(assemblyFullName))
            {
                Info info = m_AssembliesInfo[assemblyFullName];
                if (info.Assembly == null)
                {
                    info.Assembly = LoadAssembly(info.Path);
                }
                return info.Assembly;
            }
            else
            {
                return null;
            }
        }
    }
}
