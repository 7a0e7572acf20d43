using System;
using System.Collections.Generic;
using Weltetra.Component.Interfaces;

namespace Weltetra.WSFramework.Interface
{
    /// <summary>
    /// Url parser
    /// </summary>
    public interface IUrlParamParser : IComponent
    {
        /// <summary>
        /// Types that Parse can convert URL tokens into.
        /// </summary>
        ICollection<Type> SupportedTypes { get; }

        /// <summary>
        /// Parses string url token value into approriate type.
        /// </summary>
        /// <param name="propertyType">Result type.</param>
        /// <param name="value">String token value.</param>
        /// <returns>Result object.</returns>
        object Parse(Type propertyType, string value);
    }
}
