using System;
using System.ComponentModel;

namespace Weltetra.WSFramework.Attributes
{
    /// <summary>
    /// Entities of the type are kept in the enumeration cache.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface, AllowMultiple = false)]
    [DefaultValue(false)]
    public class CachedAttribute : BooleanAttribute, IMetaAttribute
    {
        public CacheModeEnum CacheMode { get; set; }

        /// <summary>
        /// Alias of the IWSEnumCacheDataProvider component for a custom provider
        /// </summary>
        public string ProviderAlias { get; set; }

        public CachedAttribute() { }

        public CachedAttribute(bool value) : base(value) { }
    }
}
