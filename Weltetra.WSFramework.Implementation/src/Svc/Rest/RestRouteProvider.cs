/*
 * Registers an ASP.NET route for every operation of every REST service, using a URL formed from
 * the service's base route joined to the operation's relative route. Unless the URL contains a
 * catch-all template, a second route with a ".{WsRest_OutputFormat}" suffix is added for the same
 * operation. All routes are sorted from most to least specific before being added, because routing
 * tries routes in collection order and the first match wins. The protected virtual methods let a
 * subclass change how each route and its handler are built.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web.Routing;
using Weltetra.Component.Interfaces;
using Weltetra.WSFramework.Interface;
using Weltetra.WSFramework.BaseInterfaces.Svc;
using Weltetra.WSFramework.IoC;
using Weltetra.Gems.Trace;

namespace Weltetra.WSFramework.Svc.Rest
{
    /// <summary>
    /// Must not be thread-safe
    /// </summary>
    [ComponentAttribute]
    public class RestRouteProvider : IRestRouteProvider
    {

        /// <summary>
        /// Sort key for one route: length of its literal text, then its number of templates, then
        /// its number of templates written as "{name : pattern}".
        /// </summary>
        private class ComparableOpRoute: IComparable<ComparableOpRoute>
        {
            public IRestServiceOperationDesc Operation { get; private set; }
            public IRestServiceDesc Service { get; private set; }
            public string RouteUrl { get; private set; }
            private int mChCnt;
            private int mTemplateCnt;
            /// <summary>
            /// Counts only templates with a space on each side of the colon, so "{id:\d+}" is not
            /// counted.
            /// </summary>
            private int mNondefaultTemplateCnt;
            private static Regex mTemplateRegex = new Regex("({[^}]+})");
            private static Regex mSlashSeqRegex = new Regex("(//+)");
            private static Regex mNondefaultTemplateRegex = new Regex("({\\w+ : [^}]+})");    // templates with specified regex

            public ComparableOpRoute(string routeUrl, IRestServiceDesc service, IRestServiceOperationDesc operation)
            {
                Operation = operation;
                Service = service;
                RouteUrl = routeUrl;
                // Templates are removed and leftover runs of slashes collapsed before counting.
                // Example: "api/orders/{id}/items" becomes "api/orders//items", then
                // "api/orders/items", which is 16 characters; mTemplateCnt is 1.
                mChCnt = mSlashSeqRegex.Replace(mTemplateRegex.Replace(routeUrl, ""), "/").Trim().Length;
                mTemplateCnt = mTemplateRegex.Matches(routeUrl).Count;
                mNondefaultTemplateCnt = mNondefaultTemplateRegex.Matches(routeUrl).Count;
            }

            /// <summary>
            /// The routes are sorted in descending order of this comparison. Example:
            /// "api/orders/new" (14 literal characters) sorts before "api/orders/{id}" (11), so the
            /// fixed segment is registered first and is not captured by the template.
            /// </summary>
            public int CompareTo(ComparableOpRoute other)
            {
                var comparer = Comparer<int>.Default;
                var result = comparer.Compare(mChCnt, other.mChCnt);
                if (result == 0)
                {
                    result = comparer.Compare(mTemplateCnt, other.mTemplateCnt);
                    if (result == 0)
                    {
                        result = comparer.Compare(mNondefaultTemplateCnt, other.mNondefaultTemplateCnt);
                    }
                }
                return result;
            }

            public override string ToString()
            {
                return Operation.RelativeRoute;
            }
        }

        private static TraceSource traceSource = Tracer.GetSource("RestRouteProvider");

        /// <summary>
        /// Matches catch-all templates such as "{*path}"; a route with one already takes the rest
        /// of the URL, so no format-suffix variant is created for it.
        /// </summary>
        private Regex starRegex = new Regex(@"\{\d*\*[^\}]+\}");

        public virtual void RegisterRoutes(RouteCollection routes, IEnumerable<IRestServiceDesc> services)
        {
            if (routes == null) throw new ArgumentNullException("routes");
            if (services == null) throw new ArgumentNullException("services");

            using (new OperationStopwatch(traceSource, "RestRouteProvider.RegisterRoutes", "Registering Rest routes"))
            {
                string routeUrl, secondRouteUrl;
                var cmpRouteList = new List<ComparableOpRoute>();
                foreach (IRestServiceDesc svcDesc in services)
                {
                    var svcType = svcDesc.ServiceType;
                    foreach (IRestServiceOperationDesc operation in svcDesc.Operations)
                    {
                        routeUrl = CreateFullOpUrl(svcDesc, operation);
                        cmpRouteList.Add(new ComparableOpRoute(routeUrl, svcDesc, operation));
                        // add second route with $format restriction if the url doesn't contain *
                        if (!starRegex.IsMatch(routeUrl))
                        {
                            // The doubled braces produce literal braces. The added "." counts as
                            // literal text, so this variant sorts ahead of its plain route:
                            // "api/orders/{id}.{WsRest_OutputFormat}" has 12 literal characters
                            // against 11.
                            secondRouteUrl = string.Format("{0}.{{WsRest_OutputFormat}}", routeUrl);
                            cmpRouteList.Add(new ComparableOpRoute(secondRouteUrl, svcDesc, operation));
                        }
                    }
                }
                // sorting routeList
                var routeList = cmpRouteList.OrderByDescending(a => a);
                // OrderByDescending is a stable sort, so routes with equal keys keep the order in
                // which services and operations were enumerated.
                foreach (var item in routeList)
                {
                    RegisterRoute(routes, item.Service, item.Operation, item.RouteUrl);
                }
            }
        }

        /// <summary>
        /// Override point for a single route; RegisterRoutes calls it once per sorted entry, after
        /// the null checks below.
        /// </summary>
        protected virtual void RegisterRoute(RouteCollection routes, IRestServiceDesc service, IRestServiceOperationDesc operation, string routeUrl)
        {
            if (routes == null) throw new ArgumentNullException("routes");
            if (service == null) throw new ArgumentNullException("service");
            if (operation == null) throw new ArgumentNullException("operation");

            TraceRouteReg(routeUrl, service, operation);

            routes.Add(CreateRoute(routeUrl,
                                   CreateRouteHandler(service, operation),
                                   service,
                                   operation
            ));
        }

        /// <summary>
        /// Returns a new handler for each route; the service and operation reach the route through
        /// CreateRoute.
        /// </summary>
        protected virtual IRouteHandler CreateRouteHandler(IRestServiceDesc service, IRestServiceOperationDesc operation)
        {
            return new RestRouteHandler();
        }

        protected virtual RestRoute CreateRoute(string routeUrl, IRouteHandler routeHandler, IRestServiceDesc service, IRestServiceOperationDesc operation)
        {
            return new RestRoute(routeUrl, routeHandler, service, operation);
        }

        void IService.StartService()
        {
            // nothing
        }

        void IService.StopService()
        {
            // nothing
        }

        /// <summary>
        /// Writes one line per route, giving HTTP method, URL, service type and method name, into
        /// OperationStopwatch.Current, which is the stopwatch opened by RegisterRoutes.
        /// </summary>
        private void TraceRouteReg(string url, IRestServiceDesc service, IRestServiceOperationDesc operation)
        {
            OperationStopwatch.Current.WriteInfo(string.Format(
                "'{0} {1}' -> {2}.{3}",
                operation.HttpMethod,
                url,
                service.ServiceType.FullName,
                operation.MethodInfo.Name));
        }

        private string CreateFullOpUrl(IRestServiceDesc service, IRestServiceOperationDesc operation)
        {
            return UrlHelper.Combine(service.BaseRoute, operation.RelativeRoute);
        }
    }
}
