using System;

namespace Weltetra.WSFramework.Attributes
{
    /// <summary>
    /// The time must not be later than the transaction time.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class CheckNowAttribute : Attribute, IMetaAttribute
    {
    }
}
