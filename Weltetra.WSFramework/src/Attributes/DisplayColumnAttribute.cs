using System;
using System.ComponentModel;

namespace Weltetra.WSFramework.Attributes
{
    /// <summary>
    /// The property is shown beside a foreign key that refers to its entity.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    [DefaultValue(false)]
    public class DisplayColumnAttribute : BooleanAttribute, IMetaAttribute
    {
        public DisplayColumnAttribute() { }

        public DisplayColumnAttribute(bool value) : base(value) { }
    }
}
