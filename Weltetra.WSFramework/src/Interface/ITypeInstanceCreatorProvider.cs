using System;
using Weltetra.Component.Interfaces;

namespace Weltetra.WSFramework.Interface
{
    /// <summary>
    /// Creates instances of a types cached as ITypeInstanceCreator.
    /// </summary>
    public interface ITypeInstanceCreatorProvider : IService
    {
        /// <summary>
        /// Creates new or gets cached creator for a type.
        /// </summary>
        /// <param name="type">Type</param>
        /// <returns>Creator.</returns>
        ITypeInstanceCreator GetCreator(Type type);
    }
}
