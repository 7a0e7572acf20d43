using System;

namespace Weltetra.WSFramework.Attributes
{
    /// <summary>
    /// Framework type of a property.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class PropertyTypeAttribute : Attribute, IMetaAttribute
    {
        /// <summary>
        /// Framework type interface of the property (IStringType, IIntType, ...)
        /// </summary>
        public Type PropertyType { get; set; }

        /// <summary>
        /// Type of a complex property's items; null for simple properties
        /// </summary>
        public Type TemplateType { get; set; }

        public PropertyTypeAttribute(Type propertyType)
        {
            PropertyType = propertyType;
        }
    }
}
