/*
 * Builds, once per process, a lookup from each concrete attribute DTO type to its converter. It
 * finds the converters by discovering every MEF export of ITagAttributeInfoConverter in the
 * executing assembly. The singleton is created lazily on the first access to Instance. After that,
 * the dictionary and its read-only views stay fixed, and TagTypeConverter indexes into them for
 * each attribute.
 */
namespace Weltetra.TaldeRa.Tagging.Admin.Proxy
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel.Composition.Hosting;
    using System.Linq;
    using System.Reflection;

    using Weltetra.TaldeRa.Tagging.Admin.Interfaces;
    using Weltetra.TaldeRa.Tagging.Core;

    public class TagAttributeInfoConverterManager
    {
        private Dictionary<Type, ITagAttributeInfoConverter> mTagAttributeInfoConverters;

        private static readonly Lazy<TagAttributeInfoConverterManager> mInstance = new Lazy<TagAttributeInfoConverterManager>(() => new TagAttributeInfoConverterManager());

        public static TagAttributeInfoConverterManager Instance => mInstance.Value;

        public ReadOnlyDictionary<Type, ITagAttributeInfoConverter> TagAttributeInfoConverters { get; private set; }

        public ReadOnlyCollection<Type> TagAttributeInfoDtoTypes { get; private set; }

        private TagAttributeInfoConverterManager()
        {
            // The catalog and container are disposed once the exports are read; the converter
            // instances remain reachable through the dictionary.
            using (var catalog = new AssemblyCatalog(Assembly.GetExecutingAssembly()))
            using (var container = new CompositionContainer(catalog))
            {
                // ToDictionary throws ArgumentException if two exported converters report the same
                // DtoType, and that makes the Lazy initialization behind Instance fail.
                this.mTagAttributeInfoConverters = container.GetExportedValues<ITagAttributeInfoConverter>().ToDictionary(converter => converter.DtoType, converter => converter);
            }

            this.TagAttributeInfoConverters = new ReadOnlyDictionary<Type, ITagAttributeInfoConverter>(this.mTagAttributeInfoConverters);
            // The list follows the dictionary's enumeration order; it is not sorted.
            this.TagAttributeInfoDtoTypes = new ReadOnlyCollection<Type>(this.mTagAttributeInfoConverters.Keys.ToList());
        }
    }
}
