using System;
using System.ComponentModel;

namespace Weltetra.WSFramework.Attributes
{
    /// <summary>
    /// The property is stored in the database.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    [DefaultValue(true)]
    public class PersistentAttribute : BooleanAttribute, IMetaAttribute
    {
        public PersistentAttribute() { }

        public PersistentAttribute(bool value) : base(value) { }
    }
}
