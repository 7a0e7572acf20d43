using System;
using System.ComponentModel;

namespace Weltetra.WSFramework.Attributes
{
    /// <summary>
    /// The property is stored in the database. A property without it is not, so members of the
    /// entity classes (UpdateMode, PrimaryKey) never take part in an enum-cache pattern.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    [DefaultValue(false)]
    public class PersistentAttribute : BooleanAttribute, IMetaAttribute
    {
        public PersistentAttribute() { }

        public PersistentAttribute(bool value) : base(value) { }
    }
}
