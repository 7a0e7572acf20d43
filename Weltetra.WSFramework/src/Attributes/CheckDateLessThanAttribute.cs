using System;

namespace Weltetra.WSFramework.Attributes
{
    /// <summary>
    /// The date must be less than the date in DtToProperty.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class CheckDateLessThanAttribute : Attribute, IMetaAttribute
    {
        /// <summary>
        /// Property interface of the upper bound
        /// </summary>
        public Type DtToProperty { get; set; }

        public CheckDateLessThanAttribute(Type dtToProperty)
        {
            DtToProperty = dtToProperty;
        }
    }
}
