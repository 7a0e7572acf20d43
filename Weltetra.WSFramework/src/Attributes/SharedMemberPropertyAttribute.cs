using System;

namespace Weltetra.WSFramework.Attributes
{
    /// <summary>
    /// Property that several property interfaces share.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class SharedMemberPropertyAttribute : Attribute, IMetaAttribute
    {
    }
}
