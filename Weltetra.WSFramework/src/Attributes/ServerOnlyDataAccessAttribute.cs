using System;
using System.ComponentModel;

namespace Weltetra.WSFramework.Attributes
{
    /// <summary>
    /// The property is read and written on the server only.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    [DefaultValue(false)]
    public class ServerOnlyDataAccessAttribute : BooleanAttribute, IMetaAttribute
    {
        public ServerOnlyDataAccessAttribute() { }

        public ServerOnlyDataAccessAttribute(bool value) : base(value) { }
    }
}
