using System;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Routing;
using Weltetra.WSFramework.BaseInterfaces;
using Weltetra.WSFramework.IoC;
using Weltetra.WSFramework.Interface;

namespace Weltetra.WSFramework.Svc.Rest
{
    /// <summary>
    /// RestRoute is a custom Route class that is aware of the Rest operation that it serves.
    /// The operation is held in a public Operation property.
    /// </summary>
    public class RestRoute : Route
    {
        /// <summary>
        /// Instantiates a new RestRoute instance, storing the operation in a publicly available property.
        /// </summary>
        /// <param name="url">The URL pattern for the route.</param>
        /// <param name="routeHandler">An object that implements the System.Web.Routing.IRouteHandler interface.</param>
        /// <param name="service">The service description that handles requests for the URL pattern.</param>
        /// <param name="operation">The RestServiceOperationInfo that defines the WCF OperationContract to be invoked.</param>
        public RestRoute(string url, IRouteHandler routeHandler, IRestServiceDesc service, IRestServiceOperationDesc operation)
            : base(ExtractSimpleUrl(url), routeHandler)
        {
            if (routeHandler == null)
            {
                throw new ArgumentNullException("routeHandler");
            }
            if (service == null)
            {
                throw new ArgumentNullException("service");
            }
            if (operation == null)
            {
                throw new ArgumentNullException("operation");
            }

            Service = service;
            Operation = operation;

            // The pattern with constraints is kept because RegisterContraints reads it again.
            OriginalUrl = url;

            RegisterContraints();
        }

        /// <summary>
        /// The service description that handles requests for the URL pattern.
        /// </summary>
        public IRestServiceDesc Service { get; private set; }

        /// <summary>
        /// The RestServiceOperationInfo that defines the WCF OperationContract to be invoked.
        /// </summary>
        public IRestServiceOperationDesc Operation { get; private set; }

        /// <summary>
        /// The URL pattern as given, including the parameter constraints.
        /// </summary>
        public string OriginalUrl { get; private set; }

        /// <summary>
        /// Adds route constraints for the WebGet and WebInvoke attributes' HttpMethod and UriTemplate properties.
        /// </summary>
        protected virtual void RegisterContraints()
        {
            // HttpMethod constraint
            Constraints = new RouteValueDictionary();
            // The method constraint is added before the parameter constraints; a parameter
            // literally named "HttpMethod" would collide with this key and throw.
            Constraints.Add("HttpMethod", new WsRestHttpMethodConstraint(Operation.HttpMethod));

            // Route parameter constraints (as specified in the route)
            var regMatches = RegexUrlRegex.Matches(OriginalUrl);
            foreach (Match match in regMatches)
            {
                var routeParameter = match.Groups["Param"].Value;
                var regexFilter = match.Groups["Regex"].Value;
                // The constraint key drops "*" so it matches the route value name.
                Constraints.Add(routeParameter.Replace("*", null), regexFilter);
            }
        }

        /// <summary>
        /// Matches inline constraints such as {id:\d+} or {*path : .+}; an optional "*" marks a
        /// catch-all parameter.
        /// </summary>
        private static Regex RegexUrlRegex = new Regex(@"{(?<Param>\*?\w+) ?: ?(?<Regex>[^}]+)}");

        /// <summary>
        /// Turns the pattern into a plain ASP.NET route, for example "items/{id:\d+}" becomes
        /// "items/{id}"; the base constructor needs this form.
        /// </summary>
        protected static string ExtractSimpleUrl(string url)
        {
            return RegexUrlRegex.Replace(url,
                                         match => string.Format("{{{0}}}", match.Groups["Param"].Value.Trim()));
        }
    }
}
