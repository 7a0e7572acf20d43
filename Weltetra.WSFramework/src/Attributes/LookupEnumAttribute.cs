using System;

namespace Weltetra.WSFramework.Attributes
{
    /// <summary>
    /// List property that collects the enumeration entities of EnumType referenced in a tree.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class LookupEnumAttribute : Attribute, IMetaAttribute
    {
        public Type EnumType { get; set; }

        public LookupEnumAttribute(Type enumType)
        {
            EnumType = enumType;
        }
    }
}
