using System.Collections.Generic;
using System.Web.Routing;
using Weltetra.Component.Interfaces;

namespace Weltetra.WSFramework.Interface
{
    /// <summary>
    /// Provides Routes for IRestServices
    /// </summary>
    public interface IRestRouteProvider : IService
    {
        ///<summary>Registers routes of Rest Services in the RouteCollection</summary>
        ///<param name="routes">The RouteCollection with located routes of Web API</param>
        ///<param name="services">Descriptions of the services to register</param>
        void RegisterRoutes(RouteCollection routes, IEnumerable<IRestServiceDesc> services);
    }
}
