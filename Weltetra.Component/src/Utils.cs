/*
 * Describes components and tests them against queries. CreateComponentInfo fills a ComponentInfo
 * (GUID, categories, alias, version, base-type and interface names) either by reflection on a
 * loaded Type or by reading a Mono.Cecil TypeDefinition from the assembly file. Names are
 * converted between Cecil's "/" and reflection's "+" nested-type separators, so both paths store
 * reflection-style names. CheckVersion, ImplementsInterfaces, ImplementsTypes and HasCategories
 * then compare a ComponentInfo with a query, and each treats a null or empty query as a match.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;
using System.Text.RegularExpressions;

using Weltetra.Component.Interfaces;
using Mono.Cecil;
using Mono.Cecil.Cil;
using Mono.Cecil.Rocks;
using Mono.Collections.Generic;

namespace Weltetra.Component
{
    public class Utils
    {
        /// <summary>
        /// When fromComponentAttribute is true, reads the first ComponentAttribute declared
        /// directly on the type (inherit is false) and returns null if there is none; when false,
        /// no attribute is read.
        /// </summary>
        public static ComponentInfo CreateComponentInfo(Type type, bool fromComponentAttribute)
        {
            ComponentInfo ci = new ComponentInfo();

            if (fromComponentAttribute)
            {
                ComponentAttribute ca = null;
                foreach (object obj in type.GetCustomAttributes(typeof(ComponentAttribute), false))
                {
                    ca = (ComponentAttribute)obj;
                    break;
                }

                //*** expecting caller to issue custom error message
                if (ca == null)
                    return null;

                ci.GUID = ca.GUID;

                if (ca.Categories != null && ca.Categories.Length > 0)
                {
                    // Categories stays null, not an empty list, when the attribute lists none.
                    ci.Categories = new List<string>();
                    foreach (Type cat in ca.Categories)
                        ci.Categories.Add(cat.FullName);
                }

                ci.Alias = ca.Alias;
            }

            // A missing GUID becomes a new random one, so repeated calls for the same type without
            // an attribute GUID give different ids.
            if (string.IsNullOrEmpty(ci.GUID))
                ci.GUID = Guid.NewGuid().ToString();

            ci.AssemblyFullName = type.Assembly.FullName;
            ci.TypeFullName = type.FullName;
            ci.Version = new AssemblyName(type.Assembly.FullName).Version.ToString();

            // enumerate implemented types (subclasses)
            Type t = type;
            ci.ImplementedTypes = new List<string>();
            // Walks from the type itself up the base chain; for class C : B this gives C, B,
            // System.Object.
            while (t != null)
            {
                ci.ImplementedTypes.Add(t.FullName);
                t = t.BaseType;
            }

            // enumerate implemented interfaces
            Type[] types = type.GetInterfaces();
            // GetInterfaces already includes interfaces inherited from base types and from other
            // interfaces, so no walk is needed here.
            ci.ImplementedInterfaces = new List<string>();
            foreach (Type ti in types)
                ci.ImplementedInterfaces.Add(ti.FullName);

            return ci;
        }

        /// <summary>
        /// Cecil writes nested types as Outer/Inner and reflection as Outer+Inner; every "/" in the
        /// string is replaced.
        /// </summary>
        public static string FullNameFromCecilToReflection(string typeFullName)
        {
            return typeFullName.Replace("/", "+");
        }

        public static string FullNameFromCecilToReflection(Type type)
        {
            return FullNameFromCecilToReflection(type.FullName);
        }

        public static string FullNameFromReflectionToCecil(string typeFullName)
        {
            return typeFullName.Replace("+", "/");
        }

        public static string FullNameFromReflectionToCecil(Type type)
        {
            return FullNameFromReflectionToCecil(type.FullName);
        }

        /// <summary>
        /// Reads the module from the assembly's file on every call, so the assembly needs a file
        /// Location; GetAllTypes includes nested types, which is why the name is converted to Cecil
        /// form, and First throws InvalidOperationException if nothing matches.
        /// </summary>
        public static TypeDefinition GetTypeDefinition(Type type)
        {
            ModuleDefinition md = ModuleDefinition.ReadModule(type.Assembly.Location);
            return md.GetAllTypes().First(t => t.FullName == Utils.FullNameFromReflectionToCecil(type));
        }

        public static bool TryGetCustomAttribute(TypeDefinition typeDef, Type attributeType, out CustomAttribute result)
        {
            return TryGetCustomAttribute(typeDef, attributeType.FullName, out result);
        }

        /// <summary>
        /// Matches an attribute whose class, or any base class of it, has the given full name, so
        /// asking for a base attribute type also finds derived ones; the first match in declaration
        /// order wins.
        /// </summary>
        public static bool TryGetCustomAttribute(TypeDefinition typeDef, string attributeTypeFulleName, out CustomAttribute result)
        {
            result = null;

            if (typeDef.HasCustomAttributes == false)
                return false;

            // Cecil full names use "/" for nesting, so the requested name is converted before
            // comparing.
            attributeTypeFulleName = FullNameFromReflectionToCecil(attributeTypeFulleName);

            foreach (CustomAttribute ca in typeDef.CustomAttributes)
            {
                TypeDefinition ct = ca.Constructor.DeclaringType.Resolve();
                while (ct != null)
                {
                    if (ct.FullName == attributeTypeFulleName)
                    {
                        result = ca;
                        return true;
                    }

                    if (ct.BaseType != null)
                    {
                        ct = ct.BaseType.Resolve();
                    }
                    else
                        ct = null;
                }
            }

            return false;
        }

        /// <summary>
        /// Cecil counterpart that works without loading the type. Positional constructor arguments
        /// are read as GUID, categories and alias; only when there are none are named field
        /// assignments with those names read. Example: [Component("id", new[]{typeof(X)}, "a")]
        /// gives GUID "id", Categories [X's full name], Alias "a".
        /// </summary>
        public static ComponentInfo CreateComponentInfo(TypeDefinition typeDef, bool fromComponentAttribute)
        {
            ComponentInfo ci = new ComponentInfo();

            if (fromComponentAttribute)
            {
                CustomAttribute ca;
                if (!TryGetCustomAttribute(typeDef, typeof(ComponentAttribute), out ca))
                {
                    //*** expecting caller to issue custom error message
                    return null;
                }

                if (ca.HasConstructorArguments)
                {
                    if (ca.ConstructorArguments.Count >= 1)
                        ci.GUID = (string)ca.ConstructorArguments[0].Value;
                    if (ca.ConstructorArguments.Count >= 2)
                    {
                        // Cecil returns an array argument as CustomAttributeArgument[], each
                        // element holding a TypeReference for a typeof value; null elements are
                        // kept as null entries.
                        if (ca.ConstructorArguments[1].Value != null &&
                            ca.ConstructorArguments[1].Value is CustomAttributeArgument[])
                        {
                            ci.Categories = new List<string>();
                            foreach (CustomAttributeArgument cat in (CustomAttributeArgument[])ca.ConstructorArguments[1].Value)
                            {
                                if (cat.Value != null)
                                {
                                    ci.Categories.Add(Utils.FullNameFromCecilToReflection(((TypeReference)cat.Value).FullName));
                                }
                                else
                                    ci.Categories.Add(null);
                            }
                        }
                    }
                    if (ca.ConstructorArguments.Count >= 3)
                        ci.Alias = (string)ca.ConstructorArguments[2].Value;
                }
                else if (ca.HasFields)
                {
                    foreach (Mono.Cecil.CustomAttributeNamedArgument cna in ca.Fields)
                    {
                        if (cna.Name == "GUID")
                            ci.GUID = ((string)cna.Argument.Value);
                        else if (cna.Name == "Categories")
                        {
                            if (cna.Argument.Value != null &&
                                cna.Argument.Value is CustomAttributeArgument[])
                            {
                                ci.Categories = new List<string>();
                                foreach (CustomAttributeArgument cat in (CustomAttributeArgument[])cna.Argument.Value)
                                {
                                    if (cat.Value != null)
                                    {
                                        ci.Categories.Add(Utils.FullNameFromCecilToReflection(((TypeReference)cat.Value).FullName));
                                    }
                                    else
                                        ci.Categories.Add(null);
                                }
                            }
                        }
                        else if (cna.Name == "Alias")
                            ci.Alias = ((string)cna.Argument.Value);
                    }
                }
            }

            if (string.IsNullOrEmpty(ci.GUID))
                ci.GUID = Guid.NewGuid().ToString();

            // Assembly name and version come from the module's metadata rather than from a loaded
            // assembly.
            ci.AssemblyFullName = typeDef.Module.Assembly.Name.FullName;
            ci.TypeFullName = Utils.FullNameFromCecilToReflection(typeDef.FullName);
            ci.Version = typeDef.Module.Assembly.Name.Version.ToString();

            // enumerate implemented types (subclasses) and interfaces
            TypeDefinition t = typeDef;
            ci.ImplementedTypes = new List<string>();
            ci.ImplementedInterfaces = new List<string>();
            // Unlike the reflection overload, interface names are gathered from each type's own
            // Interfaces list during the base-chain walk, with Contains keeping each name once;
            // interfaces of those interfaces are not followed.
            while (t != null)
            {
                ci.ImplementedTypes.Add(Utils.FullNameFromCecilToReflection(t.FullName));

                Collection<TypeReference> interfaces = t.Interfaces;
                foreach (TypeReference tr in interfaces)
                {
                    if (!ci.ImplementedInterfaces.Contains(Utils.FullNameFromCecilToReflection(tr.FullName)))
                        ci.ImplementedInterfaces.Add(Utils.FullNameFromCecilToReflection(tr.FullName));
                }

                if (t.BaseType != null)
                {
                    t = t.BaseType.Resolve();
                }
                else
                    t = null;
            }

            return ci;
        }

        /// <summary>
        /// Copies the rest of the stream in 0x8000-byte chunks until Read returns 0 or less; the
        /// stream is neither rewound nor closed.
        /// </summary>
        public static byte[] ReadStream(Stream stream)
        {
            byte[] buf = new byte[0x8000];
            using (MemoryStream ms = new MemoryStream())
            {
                while (true)
                {
                    int count = stream.Read(buf, 0, buf.Length);
                    if (count <= 0)
                        return ms.ToArray();
                    ms.Write(buf, 0, count);
                }
            }
        }

        /// <summary>
        /// Returns the type's interfaces, limited when baseInterfaceType is set to that interface
        /// and those deriving from it, then removes any interface another candidate derives from.
        /// Example: with IB : IA and base IA, the candidates are IA and IB; IB's interfaces contain
        /// IA, so the result is [IB].
        /// </summary>
        public static List<Type> GetTopLevelInterfaces(Type type, Type baseInterfaceType)
        {
            // select all implemented interfaces
            // filter interfaces that implement baseInterfaceType if not null
            List<Type> interfaces = new List<Type>();
            foreach (Type i in type.GetInterfaces())
            {
                if (baseInterfaceType != null)
                {
                    if (i == baseInterfaceType || i.GetInterfaces().Contains(baseInterfaceType))
                        interfaces.Add(i);
                }
                else
                    interfaces.Add(i);
            }

            // get hierarchically top level interfaces
            List<Type> toplevelInterfaces = new List<Type>();

            for (int i = 0; i < interfaces.Count; i++)
            {
                Type ti = interfaces[i];
                bool isTopLevel = true;
                // check if type is implementation of any other candidate type
                for (int j = 0; j < interfaces.Count; j++)
                {
                    Type tj = interfaces[j];

                    // The j == i pass never excludes ti, because an interface's GetInterfaces does
                    // not list the interface itself.
                    if (tj.GetInterfaces().Contains(ti))
                    { // not top level item
                        isTopLevel = false;
                        break;
                    }
                }

                if (isTopLevel)
                    toplevelInterfaces.Add(ti);
            }

            return toplevelInterfaces;
        }

        /// <summary>
        /// A null or blank version matches everything. Otherwise the version must have 2 to 4
        /// dot-separated parts, each an integer or "*", with at most one "*" and only at the end;
        /// for example "1.*.0" and "1.2*" throw VersionFormatError.
        /// </summary>
        public static bool CheckVersion(ComponentInfo ci, string version)
        {
            version = (version == null ? "" : version.Trim());
            if (string.IsNullOrEmpty(version) || version.Length == 0)
                return true;

            if (version.Contains("*"))
                if (version.IndexOf("*") != version.LastIndexOf("*") || !version.EndsWith("*"))
                    throw new VersionFormatError("Invalid version format specified by version '" +
                        version + "'.\r\nValid formats are: '1.0.0.0', '1.0.0.*', '1.0.0', '1.0.*', "+
                        "'1.0', '1.*'");

            string[] versionParts = version.Split('.');
            if (versionParts.Length < 2 || versionParts.Length > 4)
                throw new VersionFormatError("Invalid version format specified by version '" +
                        version + "'.\r\nValid formats are: '1.0.0.0', '1.0.0.*', '1.0.0', '1.0.*', " +
                        "'1.0', '1.*'");

            int num = 0;
            foreach (string part in versionParts)
            {
                if (!int.TryParse(part, out num))
                    if (part != "*")
                        throw new VersionFormatError("Invalid version format specified by version '" +
                            version + "'.\r\nValid formats are: '1.0.0.0', '1.0.0.*', '1.0.0', '1.0.*', " +
                            "'1.0', '1.*'");
            }

            // convert * to regex equivalent
            string pattern = string.Format(@"^{0}(\..*)?$", version.Replace(".", @"\.").Replace("*", ".*"));
            Regex regex = new Regex(pattern);
            Match m = regex.Match(ci.Version);
            return m.Success;
        }

        /// <summary>
        /// Compares by Type.FullName strings; a null array becomes an empty query and so matches.
        /// </summary>
        public static bool ImplementsInterfaces(
            ComponentInfo ci,
            Type[] implementedInterfaces)
        {
            List<string> interfaces = new List<string>();
            if (implementedInterfaces != null)
            {
                foreach (Type i in implementedInterfaces)
                    interfaces.Add(i.FullName);
            }
            return ImplementsInterfaces(ci, interfaces.ToArray());
        }

        /// <summary>
        /// Each requested name must appear exactly in ci.ImplementedInterfaces; a null or empty
        /// query matches any component, even one with no interfaces.
        /// </summary>
        public static bool ImplementsInterfaces(
            ComponentInfo ci,
            string[] implementedInterfaces)
        {
            if (implementedInterfaces != null && implementedInterfaces.Length > 0)
            {
                if (ci.ImplementedInterfaces == null || ci.ImplementedInterfaces.Count == 0)
                    return false;

                foreach(string ii in implementedInterfaces)
                    if (!ci.ImplementedInterfaces.Contains(ii))
                        return false;
            }

            return true;
        }

        public static bool ImplementsTypes(
            ComponentInfo ci,
            Type[] implementedTypes)
        {
            List<string> types = new List<string>();
            if (implementedTypes != null)
            {
                foreach (Type t in implementedTypes)
                    types.Add(t.FullName);
            }
            return ImplementsTypes(ci, types.ToArray());
        }

        /// <summary>
        /// ci.ImplementedTypes includes the component's own type, so asking for that type or any
        /// base class matches; a null or empty query always matches.
        /// </summary>
        public static bool ImplementsTypes(
            ComponentInfo ci,
            string[] implementedTypes)
        {
            if (implementedTypes != null && implementedTypes.Length > 0)
            {
                if (ci.ImplementedTypes == null || ci.ImplementedTypes.Count == 0)
                    return false;

                foreach (string it in implementedTypes)
                    if (!ci.ImplementedTypes.Contains(it))
                        return false;
            }

            return true;
        }

        public static bool HasCategories(
            ComponentInfo ci,
            Type[] categories)
        {
            return HasCategories(ci, categories, false);
        }

        /// <summary>
        /// Converts categories to full names, the form in which CreateComponentInfo stores them.
        /// </summary>
        public static bool HasCategories(
            ComponentInfo ci,
            Type[] categories,
            bool requireAllCategories)
        {
            List<string> cats = new List<string>();
            if (categories != null)
            {
                foreach (Type c in categories)
                    cats.Add(c.FullName);
            }
            return HasCategories(ci, cats.ToArray(), requireAllCategories);
        }

        public static bool HasCategories(
            ComponentInfo ci,
            string[] categories)
        {
            return HasCategories(ci, categories, false);
        }

        /// <summary>
        /// With requireAllCategories every listed category must be present, otherwise at least one
        /// must be. Example: ci.Categories [A, B] and query [B, C] match in any-mode through B but
        /// fail in all-mode because C is missing; a null or empty query matches in both modes.
        /// </summary>
        public static bool HasCategories(
            ComponentInfo ci,
            string[] categories,
            bool requireAllCategories)
        {
            // defaults
            bool result = true;

            // require all categories to be present?
            if (requireAllCategories)
            {
                if (categories != null && categories.Length > 0)
                {
                    if (ci.Categories == null || ci.Categories.Count == 0)
                        result = false;
                    else
                    {
                        foreach (string category in categories)
                        {
                            if (!ci.Categories.Contains(category))
                            {
                                result = false;
                                break;
                            }
                        }
                    }
                }
            }
            else
            {
                // not requiring to have all categories, but any of listed
                if (categories != null && categories.Length > 0)
                {
                    result = false;
                    if (ci.Categories != null && ci.Categories.Count > 0)
                    {
                        foreach (string category in categories)
                        {
                            if (ci.Categories.Contains(category))
                            {
                                result = true;
                                break;
                            }
                        }
                    }
                }
            }

            return result;

        }
    }
}
