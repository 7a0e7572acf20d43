using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Transactions;
using System.Web;
using System.Web.Routing;

using Weltetra.Gems.Trace;
using Weltetra.WSFramework.Interface;
using Weltetra.WSFramework.IoC;

namespace Weltetra.WSFramework.Svc.Rest
{
    /// <summary>
    /// Implementation of <see cref="IHttpHandler"/> for REST executions
    /// </summary>
    public class RestHttpHandler : IHttpHandler
    {
        /// <summary>
        /// Gets whether handler is reusable
        /// </summary>
        /// <value>
        /// Always <b>true</b>
        /// </value>
        public bool IsReusable
        {
            // Reusable instances are shared across requests, so the handler must hold no
            // per-request state in fields.
            get { return true; }
        }

        /// <summary>
        /// Gets service factory
        /// </summary>
        protected IRestServiceFactory ServiceFactory { get; private set; }
        /// <summary>
        /// Gets request serializer factory
        /// </summary>
        protected IRestMsgSerializerFactory RestMsgSerializerFactory { get; private set; }
        /// <summary>
        /// Gets data binder used to get request data from http request
        /// </summary>
        protected IRestDataBinder RestDataBinder { get; private set; }
        /// <summary>
        /// Gets resolver of url-specified content types
        /// </summary>
        protected IRestUrlContentTypeResolver UrlContentTypeResolver { get; private set; }
        /// <summary>
        /// Gets processor of result objects 
        /// </summary>
        protected IRestResponseObjectProcessor RestResponseObjectProcessor { get; private set; }

        TraceSource mTraceSource = Tracer.GetSource("RestHttpHandler");

        /// <summary>
        /// Initializes a new instance of the <see cref="RestHttpHandler"/>
        /// </summary>
        public RestHttpHandler()
        {
            ServiceFactory = ComponentRegistryStorage.Instance.GetService<IRestServiceFactory>();
            RestMsgSerializerFactory = ComponentRegistryStorage.Instance.GetService<IRestMsgSerializerFactory>();
            RestDataBinder = ComponentRegistryStorage.Instance.GetService<IRestDataBinder>();
            UrlContentTypeResolver = ComponentRegistryStorage.Instance.GetService<IRestUrlContentTypeResolver>();
            RestResponseObjectProcessor = ComponentRegistryStorage.Instance.GetService<IRestResponseObjectProcessor>();
        }

        /// <summary>
        /// Processes rest execution a sets HTTP response
        /// </summary>
        /// <param name="httpContext">HTTP context</param>
        /// <exception cref="System.ArgumentNullException">
        /// <paramref name="httpContext"/> was null</exception>
        public void ProcessRequest(HttpContext httpContext)
        {
            // Started before the null check so that the finally block always has a logical
            // operation to stop.
            CorrelationManager.StartLogicalOperation();

            if (httpContext == null)
                throw new ArgumentNullException("httpContext");

            TransactionScope transationScope = null;
            try
            {
                RestCallContext restContext = null;

                RouteData routeData = GetRouteData(httpContext);
                // The cast assumes this handler is only reached through a RestRoute; any other
                // route type throws InvalidCastException.
                RestRoute restRoute = (RestRoute)routeData.Route;

                try
                {
                    restContext = InitCallContext(httpContext, routeData, restRoute);
                }
                catch (Exception ex)
                {
                    Tracer.WriteError(mTraceSource, string.Format("Failed to initialize rest context due to : {0}", ex));
                    // Context initialization errors (415, 406 and others) are rethrown to ASP.NET
                    // rather than mapped through the fault provider.
                    httpContext.Response.TrySkipIisCustomErrors = true;
                    ModifyResponse(httpContext.Response);
                    throw;
                }

                RestResult result = null;

                IRestServiceDesc serviceDesc = restRoute.Service;
                IRestServiceOperationDesc operationDesc = restRoute.Operation;
                bool isFaultRaised = false;
                try
                {
                    if (restContext.IsRestCallDebugEnabled)
                    {
                        restContext.RestCallDebugOutput.Write("Route", restRoute.OriginalUrl);
                        restContext.RestCallDebugOutput.Write("Service", restContext.ServiceDesc.ServiceType.ToString());
                        restContext.RestCallDebugOutput.Write("Method", restContext.OperationDesc.MethodInfo.ToString());
                        restContext.RestCallDebugOutput.Write("HttpMethod", restContext.OperationDesc.HttpMethod);
                        restContext.RestCallDebugOutput.Write("RequestSerializer",restContext.RequestSerializer!=null?restContext.RequestSerializer.ToString():null);
                        restContext.RestCallDebugOutput.Write("ResponseSerializer", restContext.ResponseSerializer.ToString());
                        restContext.RestCallDebugOutput.Write("XmlSerializer", restContext.XmlSerializer.ToString());
                    }

                    string formatName;

                    IRestData requestObject = RestDataBinder.GetRequestObject(restContext.RequestSerializer, httpContext.Request, restContext.RequestContentType, out formatName);

                    if (restContext.IsRestCallDebugEnabled)
                    {
                        restContext.RestCallDebugOutput.SetRequest(requestObject);
                    }

                    var serviceInstance = ServiceFactory.CreateService(restRoute.Service);

                    // The scope is created after the request body is bound and the service is
                    // created, so only inspectors and the operation run inside the transaction.
                    if (operationDesc.TransactionOptions != null)
                    {
                        transationScope = new TransactionScope(TransactionScopeOption.Required, operationDesc.TransactionOptions.Value);
                    }

                    string serializedInObj = null;
                    // The request is serialized to XML only when inspectors exist, to avoid the
                    // cost otherwise.
                    if (0 < restContext.ServiceDesc.OperationInpsectors.Count)
                    {
                        using (var sw = new StringWriter())
                        {
                            restContext.XmlSerializer.Serialize(requestObject, sw, restContext.RequestContentType);
                            serializedInObj = sw.GetStringBuilder().ToString();
                        }

                        // inspectors exist
                        // notify all inspectors about start of an operation with input object
                        foreach (var oi in serviceDesc.OperationInpsectors)
                        {
                            oi.OnStart(operationDesc, requestObject, formatName,serializedInObj);
                        }
                    }

                    // execute request and create rest response message
                    IRestData responseData = restContext.OperationDesc.Invoker.Execute(restContext.ServiceDesc, restContext.OperationDesc, serviceInstance, requestObject);
                    // Process result object
                    if(responseData != null)
                        responseData = RestResponseObjectProcessor.Process(responseData);
                    result = new RestResult(responseData);
                    // Throws TransactionAbortedException if work inside the scope aborted the
                    // ambient transaction, turning a silent abort into a fault response.
                    CheckTransactionState(transationScope);
                    if (0 < restContext.ServiceDesc.OperationInpsectors.Count)
                    {
                        // inspectors exist
                        string serializedOutObj = result.SerializeToXml();

                        var serializedOutStr = result.SerializeToString();

                        // notify all inspectors about successul end of an operation with result data
                        for (int i = serviceDesc.OperationInpsectors.Count-1; 0 <= i; --i)
                        {
                            var oi = serviceDesc.OperationInpsectors[i];

                            oi.OnSuccessfulEnd(operationDesc, result,serializedOutStr,  serializedOutObj);
                        }
                    }
                    CheckTransactionState(transationScope);
                    // set http response (output formatting and status)
                }
                catch (Exception ex)
                {
                    // Marks the fault so the transaction scope is never completed and is rolled
                    // back on Dispose.
                    isFaultRaised = true;
                    httpContext.Response.TrySkipIisCustomErrors = true;
                    int httpStatus;
                    IRestData responseData = serviceDesc.FaultProvider.ProvideFault(ex, out httpStatus);
                    result = new RestResult(responseData, httpStatus);
                    // restContext is set here, because a context failure already rethrew before
                    // this try.
                    if (0 < restContext.ServiceDesc.OperationInpsectors.Count)
                    {
                        var serializedFault = result.SerializeToXml(true);
                        var serializedFaultStr = result.SerializeToString(true);
                        // notify all inspectors about a fault 
                        // from last to first calling inspector which threw and exception
                        for (int i = serviceDesc.OperationInpsectors.Count-1; 0 <= i; --i)
                        {
                            var oi = serviceDesc.OperationInpsectors[i];

                            // An inspector throwing during fault handling replaces the fault: the
                            // response becomes the fault for the new exception, and the remaining
                            // inspectors see that one.
                            try
                            {
                                oi.OnFault(operationDesc, ex, serializedFaultStr, serializedFault);
                            }
                            catch (Exception ex2)
                            {
                                Tracer.WriteError(mTraceSource,string.Format("{0} '{1}' has thrown an exception during a fault processing:\n{2}", typeof(IRestOperationInspector).Name, oi.GetType().FullName, ex2.ToString()));
                                Tracer.WriteError(mTraceSource, string.Format("{0} '{1}' has thrown an exception during a fault processing, which has overwritten an original fault message:\n{2}", typeof(IRestOperationInspector).Name, oi.GetType().FullName, serializedFault));

                                // we need to change fault response message because exception has been changed
                                responseData = serviceDesc.FaultProvider.ProvideFault(ex2, out httpStatus);
                                result = new RestResult(responseData, httpStatus);
                                
                                serializedFault = result.SerializeToXml();
                                serializedFaultStr = result.SerializeToString();
                                ex = ex2;
                            }
                        }
                    }
                }
                if (!isFaultRaised)
                {
                    // Complete marks the scope and Dispose commits it, before the response is
                    // written, so a commit failure becomes a fault response.
                    if (transationScope != null)
                    {
                        try
                        {
                            transationScope.Complete();
                            transationScope.Dispose();
                            transationScope = null;
                        }
                        catch (Exception ex)
                        {
                            httpContext.Response.TrySkipIisCustomErrors = true;
                            int httpStatus;
                            IRestData responseData = serviceDesc.FaultProvider.ProvideFault(ex, out httpStatus);
                            result = new RestResult(responseData, httpStatus);
                        }
                    }
                }
                if (restContext.IsRestCallDebugEnabled)
                {
                    restContext.RestCallDebugOutput.SetResponse(result.ResultObject);
                }
                // The response is written after the transaction outcome is known.
                result.ExecuteResult(httpContext.Response);
                ModifyResponse(httpContext.Response);
            }
            finally
            {
                CorrelationManager.StopLogicalOperation();

                // rollback changes and delete transaction object
                if (transationScope != null)
                {
                    transationScope.Dispose();
                }
            }
        }
        /// <summary>
        /// Gets instance of <see cref="IRestCallDebugOutput"/>
        /// </summary>
        /// <param name="httpContext">Http context</param>
        /// <returns />
        /// <exception cref="System.ArgumentNullException"><paramref name="httpContext"/> was <b>null</b></exception>
        protected virtual IRestCallDebugOutput GetRestCallDebugOutput(HttpContext httpContext)
        {
            if (httpContext == null)
                throw new ArgumentNullException("httpContext");
            // Debug output is enabled only by the query string value exactly "true".
            // HttpContext.Current is read instead of the parameter.
            return HttpContext.Current.Request.QueryString["WsRestDebug"]!="true"?null:ComponentRegistryStorage.Instance.GetComponent<IRestCallDebugOutput>();
        }
        /// <summary>
        /// Gets and returns collection of accepted content types
        /// </summary>
        /// <param name="httpContext">Http context</param>
        /// <param name="operationDesc">Operation description</param>
        /// <param name="dbgOut">Debug output</param>
        /// <returns />
        /// <exception cref="System.ArgumentNullException"> 
        /// <para><paramref name="httpContext"/> was <b>null</b></para>
        /// <para>- or -</para>
        /// <para><paramref name="operationDesc"/> was <b>null</b></para>
        /// </exception>
        protected virtual RestContentTypeCollection GetAcceptTypes(HttpContext httpContext, IRestServiceOperationDesc operationDesc, IRestCallDebugOutput dbgOut)
        {
            if (httpContext == null)
                throw new ArgumentNullException("httpContext");
            if (operationDesc == null)
                throw new ArgumentNullException("operationDesc");

            // Priority: route value WsRest_OutputFormat, then file extension, then the Accept
            // header, each intersected with the operation's Produces.
            RestContentTypeCollection acceptedTypes = null;

            // 1. is there #AcceptName specified in url ?
            string acceptName = (string)httpContext.Request.RequestContext.RouteData.Values["WsRest_OutputFormat"];
            if (string.IsNullOrEmpty(acceptName))
            {
                // 2. is there extension in url (if yes, the use it : for example : data.html, data.xml) ?
                acceptName = httpContext.Request.CurrentExecutionFilePathExtension;
                if (!string.IsNullOrEmpty(acceptName))
                {
                    // remove '.' sign from extension
                    acceptName = acceptName.Substring(1);
                }
            }

            if (!string.IsNullOrEmpty(acceptName))
            {
                // acceptName from url
                acceptedTypes = UrlContentTypeResolver.Resolve(new RestUrlContentType(acceptName));
            }
            else if (httpContext.Request.AcceptTypes != null && 0 < httpContext.Request.AcceptTypes.Length)
            {
                // 3. is there any defined in client http request ?
                acceptedTypes = new RestContentTypeCollection((IList<string>)httpContext.Request.AcceptTypes);
            }
                        
            if (dbgOut != null)
            {
                dbgOut.Write("Client Accepts",acceptedTypes != null ? acceptedTypes.ToString() : "*/*");
            }

            // 4. operation can specify produce attributes
            // we use intersection then
            if (operationDesc.Produces != null)
            {
                if (acceptedTypes != null)
                {
                    // An empty intersection is passed on, so serializer lookup then fails with
                    // 406.
                    acceptedTypes = acceptedTypes.IntersectWith(operationDesc.Produces);
                }
                else
                {
                    acceptedTypes = operationDesc.Produces;
                }
                if (dbgOut != null)
                {
                    dbgOut.Write("Operation Produces",operationDesc.Produces.ToString());
                    dbgOut.Write("Intersection(Client Accepts, Operation Produces)",acceptedTypes.ToString());
                }
            }

            // 5. default is "*/*"
            if (acceptedTypes == null)
            {
                return new RestContentTypeCollection("*/*");
            }

            return acceptedTypes;
        }
        /// <summary>
        /// Gets and returns route data
        /// </summary>
        /// <param name="httpContext">Http context</param>
        /// <returns />
        /// <exception cref="System.ArgumentNullException"><paramref name="httpContext"/> was <b>null</b></exception>
        protected virtual RouteData GetRouteData(HttpContext httpContext)
        {
            if (httpContext == null)
                throw new ArgumentNullException("httpContext");
            return (RouteData)httpContext.Items["RouteData"];
        }
        /// <summary>
        /// Modifies http response
        /// </summary>
        /// <param name="response">Http response</param>
        /// <exception cref="System.ArgumentNullException"><paramref name="response"/> was <b>null</b></exception>
        protected virtual void ModifyResponse(HttpResponse response)
        {
            if (response == null)
                throw new ArgumentNullException("response");
            response.Expires = -1;
        }
        /// <summary>
        /// Initializes call context
        /// </summary>
        /// <param name="httpContext">Http context</param>
        /// <param name="routeData">Route data</param>
        /// <param name="route">Matched Rest route</param>
        /// <exception cref="System.ArgumentNullException"> 
        /// <para><paramref name="httpContext"/> was <b>null</b></para> 
        /// <para>- or -</para> 
        /// <para><paramref name="routeData"/> was <b>null</b></para> 
        /// <para>- or -</para> 
        /// <para><paramref name="route"/> was <b>null</b></para> 
        /// </exception>
        protected virtual RestCallContext InitCallContext(HttpContext httpContext, RouteData routeData, RestRoute route)
        {
            if (httpContext == null)
                throw new ArgumentNullException("httpContext");
            if (routeData == null)
                throw new ArgumentNullException("routeData");
            if (route == null)
                throw new ArgumentNullException("route");

            var dbgOut = GetRestCallDebugOutput(httpContext);
            var acceptedTypes = GetAcceptTypes(httpContext, route.Operation, dbgOut);
            RestContentType requestContentType = !string.IsNullOrEmpty(httpContext.Request.ContentType)
                ? new RestContentType(httpContext.Request.ContentType)
                : new RestContentType((string)null, (string)null, (RestContentType)null, 1f);
            RestContentType responseContentType;
            // A request without a body gets no request serializer, so content type is checked only
            // when a body exists.
            bool hasRequestBody = 0 < httpContext.Request.InputStream.Length;
            return RestCallContext.Init(
                    routeData,
                    hasRequestBody ? RestMsgSerializerFactory.GetRequestSerializer(requestContentType) : null,
                    RestMsgSerializerFactory.GetResponseSerializer(acceptedTypes, out responseContentType),
                    RestMsgSerializerFactory.GetXmlSerializer(), 
                    dbgOut, 
                    route.Service, 
                    route.Operation, 
                    requestContentType, 
                    responseContentType
                    );
        }

        #region Private Methods
        
        private void CheckTransactionState(TransactionScope transationScope)
        {
            if (transationScope != null)
            {
                // Transaction.Current is the scope's ambient transaction here, because this runs
                // on the thread that created the scope.
                if (TransactionStatus.Aborted == System.Transactions.Transaction.Current.TransactionInformation.Status)
                    throw new TransactionAbortedException();
            }
        }

        #endregion
    }
}
