using System;

namespace Weltetra.WSFramework.Attributes
{
    /// <summary>
    /// Property filled from the enumeration cache with the value of the entity its id refers to.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class LookupEnumValueAttribute : Attribute, IMetaAttribute
    {
        /// <summary>
        /// Property interface of the entity property that holds the enumeration id
        /// </summary>
        public Type LookupProperty { get; set; }

        /// <summary>
        /// Property interface of the enumeration entity property whose value is copied
        /// </summary>
        public Type ValueProperty { get; set; }

        public LookupEnumValueAttribute(Type lookupProperty, Type valueProperty)
        {
            LookupProperty = lookupProperty;
            ValueProperty = valueProperty;
        }
    }
}
