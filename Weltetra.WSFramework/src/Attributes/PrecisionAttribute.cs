using System;

namespace Weltetra.WSFramework.Attributes
{
    /// <summary>
    /// Precision of the database value.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class PrecisionAttribute : Attribute, IMetaAttribute
    {
        public int Precision { get; set; }

        public PrecisionAttribute(int precision)
        {
            Precision = precision;
        }
    }
}
