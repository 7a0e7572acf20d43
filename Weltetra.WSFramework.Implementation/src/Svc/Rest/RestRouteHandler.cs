using System;
using System.Web;
using System.Web.Routing;
using Weltetra.WSFramework.Interface;

namespace Weltetra.WSFramework.Svc.Rest
{
    /// <summary>
    /// Implementation of <see cref="IRouteHandler"/> for REST execution
    /// </summary>
    public class RestRouteHandler : IRouteHandler
    {
        /// <summary>
        /// Creates and returns http handler
        /// </summary>
        /// <param name="requestContext">Request context at the moment when request has been matched with route</param>
        /// <returns>Returns http handler</returns>
        /// <exception cref="System.ArgumentNullException"><paramref name="requestContext"/> was <b>null</b></exception>
        public IHttpHandler GetHttpHandler(RequestContext requestContext)
        {
            if (requestContext == null)
                throw new ArgumentNullException("requestContext");
            // RestHttpHandler reads route data back from HttpContext.Items under this key, so the
            // key must stay in step with GetRouteData.
            requestContext.HttpContext.Items["RouteData"] = requestContext.RouteData;
            return new RestHttpHandler();
        }
    }
}
