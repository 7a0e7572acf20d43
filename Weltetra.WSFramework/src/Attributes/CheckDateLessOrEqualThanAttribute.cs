using System;

namespace Weltetra.WSFramework.Attributes
{
    /// <summary>
    /// The date must be less than or equal to the date in DtToProperty.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class CheckDateLessOrEqualThanAttribute : Attribute, IMetaAttribute
    {
        /// <summary>
        /// Property interface of the upper bound
        /// </summary>
        public Type DtToProperty { get; set; }

        public CheckDateLessOrEqualThanAttribute(Type dtToProperty)
        {
            DtToProperty = dtToProperty;
        }
    }
}
