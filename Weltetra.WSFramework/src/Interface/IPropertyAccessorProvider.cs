using System;
using Weltetra.Component.Interfaces;

namespace Weltetra.WSFramework.Interface
{
    /// <summary>
    /// Facade-ish interface for PA creation
    /// </summary>
    public interface IPropertyAccessorProvider: IService
    {
        /// <summary>
        /// Get andler.
        /// </summary>
        /// <param name="type">Type</param>
        /// <param name="propertyName">Propoerty name.</param>
        /// <returns>Handler.</returns>
        IPropertyAccessor GetPropertyAccessor(Type type, string propertyName);
    }
}
