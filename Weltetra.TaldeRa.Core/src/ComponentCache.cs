using System;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Weltetra.TaldeRa.Core
{
    /// <summary>
    /// MEF container over the program's assemblies: every assembly in the application base
    /// directory that references MEF. It is built once, on first use of Default.
    /// </summary>
    public class ComponentCache
    {
        private static readonly Lazy<ComponentCache> mDefault = new Lazy<ComponentCache>(() => new ComponentCache(AppDomain.CurrentDomain.BaseDirectory));

        public static ComponentCache Default
        {
            get { return mDefault.Value; }
        }

        public CompositionContainer Container { get; private set; }

        /// <summary>
        /// Assemblies are loaded by name, so one already loaded (or shadow-copied) is reused rather
        /// than loaded a second time from the file. Files that are not .NET assemblies are skipped.
        /// </summary>
        private ComponentCache(string directory)
        {
            var catalog = new AggregateCatalog();
            foreach (string fileName in Directory.GetFiles(directory, "*.dll").Concat(Directory.GetFiles(directory, "*.exe")))
            {
                Assembly assembly;
                try
                {
                    assembly = Assembly.Load(AssemblyName.GetAssemblyName(fileName));
                }
                catch (BadImageFormatException)
                {
                    continue;
                }
                catch (FileLoadException)
                {
                    continue;
                }
                if (assembly.GetReferencedAssemblies().Any(n => n.Name == "System.ComponentModel.Composition"))
                    catalog.Catalogs.Add(new TypeCatalog(GetLoadableTypes(assembly)));
            }
            Container = new CompositionContainer(catalog);
        }

        /// <summary>
        /// An assembly that holds types of a missing assembly (WPF under Mono) cannot give all its
        /// types, and an AssemblyCatalog over it throws; the types that do load are taken instead.
        /// A type that loads may still have members of missing types (a field of a WPF type), which
        /// throw when MEF looks for exports on them, so such types are left out too.
        /// </summary>
        private static Type[] GetLoadableTypes(Assembly assembly)
        {
            Type[] types;
            try
            {
                types = assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException ex)
            {
                types = ex.Types.Where(t => t != null).ToArray();
            }
            return types.Where(CanBeInspected).ToArray();
        }

        /// <summary>
        /// MEF reads the type's members and their attributes when it looks for exports; a catalog
        /// over the type alone does the same.
        /// </summary>
        private static bool CanBeInspected(Type type)
        {
            try
            {
                using (var catalog = new TypeCatalog(type))
                {
                    catalog.Parts.ToArray();
                }
                return true;
            }
            catch (TypeLoadException)
            {
                return false;
            }
            catch (FileNotFoundException)
            {
                return false;
            }
        }
    }
}
