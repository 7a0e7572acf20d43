/*
 * Restricts a route to one HTTP method, and lets a POST request stand for another method through
 * the _method query-string value. When a URL is being generated, the base HttpMethodConstraint
 * decides instead.
 */
using System.Linq;
using System.Web;
using System.Web.Routing;

namespace Weltetra.WSFramework.Svc.Rest
{
    internal class WsRestHttpMethodConstraint : HttpMethodConstraint
    {
        public WsRestHttpMethodConstraint(string httpMethod) : base(new[] { httpMethod }) { }

        protected override bool Match(HttpContextBase httpContext, Route route, string parameterName, RouteValueDictionary values, RouteDirection routeDirection)
        {
            if (routeDirection == RouteDirection.IncomingRequest)
            {
                var method = httpContext.Request.HttpMethod;
                var overriddenMethod = httpContext.Request.QueryString["_method"];
                // An override on any method other than POST is rejected with HTTP 403 rather than
                // treated as a non-match. For example, a POST with _method=DELETE is matched as
                // DELETE.
                if (!string.IsNullOrEmpty(overriddenMethod))
                {
                    if (string.Equals("POST", method, System.StringComparison.InvariantCultureIgnoreCase))
                    {
                        method = overriddenMethod;
                    }
                    else
                    {
                        throw new HttpException(403, "Overriding http method through url is allowed only when the real http method is POST");
                    }

                }

                // The comparison ignores case, so an override of delete matches an allowed DELETE.
                return AllowedMethods.Any(m => string.Equals(m, method, System.StringComparison.OrdinalIgnoreCase));
            }
            return base.Match(httpContext, route, parameterName, values, routeDirection);
        }
    }
}
