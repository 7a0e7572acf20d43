using System;

namespace Weltetra.WSFramework.Attributes
{
    /// <summary>
    /// The date must not be later than today.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class CheckTodayAttribute : Attribute, IMetaAttribute
    {
    }
}
