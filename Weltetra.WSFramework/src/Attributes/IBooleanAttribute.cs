using System;

namespace Weltetra.WSFramework.Attributes
{
    /// <summary>
    /// Boolean interface
    /// </summary>
    public interface IBooleanAttribute
    {
        /// <summary>
        /// Value
        /// </summary>
        bool Value { get; set; }
    }
}
