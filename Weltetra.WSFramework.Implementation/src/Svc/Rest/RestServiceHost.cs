using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Routing;

using Weltetra.Component;
using Weltetra.Component.Interfaces;
using Weltetra.Gems.Trace;
using Weltetra.WSFramework.Interface;
using Weltetra.WSFramework.IoC;

namespace Weltetra.WSFramework.Svc.Rest
{
    /// <summary>
    /// Starts the framework in an ASP.NET application. Global.asax creates one in
    /// Application_Start and calls <see cref="OnApplicationStart"/>, which fills the registry; from
    /// then on the registry holds the host, and Application_Error calls
    /// <c>ComponentRegistryStorage.Instance.GetService&lt;IRestServiceHost&gt;().OnApplicationError(this)</c>.
    /// </summary>
    [Component]
    public class RestServiceHost : IRestServiceHost
    {
        TraceSource mTraceSource = Tracer.GetSource("RestServiceHost");

        #region IRestServiceHost

        /// <summary>
        /// Builds the registry from the components in the bin folder and those named by the
        /// appSettings keys <c>ComponentRegistry.Component.*</c> and stores it in
        /// <see cref="ComponentRegistryStorage"/>; registering starts every service. Then marks the
        /// framework initialized and registers the routes of the REST services.
        /// </summary>
        public void OnApplicationStart()
        {
            using (new OperationStopwatch(mTraceSource, "RestServiceHost.OnApplicationStart", HttpRuntime.BinDirectory))
            {
                var registry = new ComponentRegistry();
                // The services look the registry up while they start, so it is stored first.
                ComponentRegistryStorage.Instance = registry;
                registry.RegisterComponents(new AppSettingsComponentLoader(new FileSystemComponentLoader(HttpRuntime.BinDirectory)));

                registry.GetService<IWSInitializeService>().Initialize();
                registry.GetService<IRestRouteProvider>().RegisterRoutes(RouteTable.Routes, registry.GetService<IRestServiceFactory>().Services);
            }
        }

        /// <summary>
        /// Answers an error that reached the application (no route, an unacceptable content type,
        /// a failure before the operation ran) with the framework's fault: its HTTP status, and
        /// its body in a content type the request accepts.
        /// </summary>
        public void OnApplicationError(HttpApplication app)
        {
            Exception ex = app.Server.GetLastError();
            if (ex == null)
                return;
            // ASP.NET wraps what a handler throws.
            if (ex is HttpUnhandledException && ex.InnerException != null)
                ex = ex.InnerException;
            Tracer.WriteError(mTraceSource, string.Format("Unhandled application error: {0}", ex));

            var registry = ComponentRegistryStorage.Instance;
            int httpStatus;
            IRestFault fault = registry.GetComponent<IRestFaultProvider>().ProvideFault(ex, out httpStatus);

            var serializerFactory = registry.GetService<IRestMsgSerializerFactory>();
            RestContentType contentType;
            IRestMsgSerializer serializer;
            try
            {
                serializer = serializerFactory.GetResponseSerializer(app.Request.AcceptTypes != null && 0 < app.Request.AcceptTypes.Length
                    ? new RestContentTypeCollection((IList<string>)app.Request.AcceptTypes)
                    : new RestContentTypeCollection("*/*"), out contentType);
            }
            catch (HttpException)
            {
                // Nothing the request accepts: the fault goes out in the default type.
                serializer = serializerFactory.GetResponseSerializer(new RestContentTypeCollection("*/*"), out contentType);
            }

            app.Server.ClearError();
            app.Response.Clear();
            app.Response.TrySkipIisCustomErrors = true;
            app.Response.StatusCode = httpStatus;
            app.Response.ContentType = contentType.ToString();
            app.Response.ContentEncoding = contentType.Encoding;
            serializer.Serialize(fault, app.Response.Output, contentType);
        }

        #endregion IRestServiceHost

        #region IService

        public void StartService()
        {
            // nothing
        }

        public void StopService()
        {
            // nothing
        }

        #endregion IService
    }
}
