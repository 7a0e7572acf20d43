using System.Collections.Generic;
using Weltetra.Component.Interfaces;

namespace Weltetra.WSFramework.Interface
{
    /// <summary>
    /// Service factory.
    /// </summary>
    public interface IRestServiceFactory : IService
    {
        /// <summary>
        /// Services descriptions
        /// </summary>
        ICollection<IRestServiceDesc> Services { get; }

        /// <summary>
        /// Returns service description
        /// </summary>
        IRestServiceDesc GetServiceDesc(System.Type service);

        /// <summary>
        /// Creates service
        /// </summary>
        IRestService CreateService(IRestServiceDesc serviceDesc);
    }
}
