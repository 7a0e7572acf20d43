using System;

namespace Weltetra.WSFramework.Attributes
{
    /// <summary>
    /// Maps an id property to the enumeration entity and key it refers to.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class EnumMappingAttribute : Attribute, IMetaAttribute
    {
        /// <summary>
        /// Interface of the cached enumeration entity
        /// </summary>
        public Type EnumInterface { get; set; }

        /// <summary>
        /// Property interface of the enumeration entity key that the id matches
        /// </summary>
        public Type EnumProperty { get; set; }

        public EnumMappingAttribute(Type enumInterface, Type enumProperty)
        {
            EnumInterface = enumInterface;
            EnumProperty = enumProperty;
        }
    }
}
