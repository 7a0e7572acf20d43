using System;
using System.ComponentModel;

namespace Weltetra.WSFramework.Attributes
{
    /// <summary>
    /// The property may stay null; ApplyDefaultValues leaves it alone.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    [DefaultValue(false)]
    public class NullableAttribute : BooleanAttribute, IMetaAttribute
    {
        public NullableAttribute() { }

        public NullableAttribute(bool value) : base(value) { }
    }
}
