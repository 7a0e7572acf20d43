using System;

namespace Weltetra.WSFramework.Attributes
{
    /// <summary>
    /// Marks the primary key property.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class DbPrimaryKeyAttribute : Attribute, IMetaAttribute
    {
    }
}
