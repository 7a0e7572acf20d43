/*
 * Traces REST service operations. OnStart creates an OperationStopwatch for the call, optionally
 * writes the request and the XML request, and stores the stopwatch in the call context.
 * OnSuccessfulEnd takes that stopwatch back, optionally writes the XML reply and the reply, and
 * disposes it. OnFault writes the fault at Error level, creating a new stopwatch when none was
 * stored or the stored one has ended. Per-operation RestOperationTracingAttribute values cached by
 * OnSubscribe can switch individual entries off, and the InfoProvider, which formats every entry,
 * must be set before any hook runs.
 */
namespace Weltetra.WSFramework.Svc
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.ServiceModel;
    using System.ServiceModel.Dispatcher;
    using System.Web;

    using Weltetra.Component.Interfaces;
    using Weltetra.Gems.Trace;
    using Weltetra.WSFramework.Attributes;
    using Weltetra.WSFramework.Interface;

    /// <summary> Defines a <see cref="IRestOperationInspector"/> for tracing.
    /// </summary>
    public partial class TracingOperationInspector : IRestTracingOperationInspector
    {
        #region mRestOperationTracingAttributes

        /// <summary>Cache of the REST operations attritutes.</summary>
        private Dictionary<MethodInfo, RestOperationTracingAttribute> mRestOperationTracingAttributes 
            = new Dictionary<MethodInfo, RestOperationTracingAttribute>();
        #endregion mRestOperationTracingAttributes

        #region IRestTracingOperationInspector implementation

        #region InfoProvider

        ///<summary> <see cref = "IRestTracingOperationInspector.InfoProvider"/></summary>
        IRestOperationTracingInfoProvider IRestTracingOperationInspector.InfoProvider
        {get; set;}

        #endregion InfoProvider
        #endregion IRestTracingOperationInspector implementation

        #region IRestOperationInspector implementation

        #region Priority

        ///<summary> <see cref = "IRestOperationInspector.Priority"/></summary>
        int IRestOperationInspector.Priority
        {
            // The REST and WCF roles of this partial class report the same
            // DefaultPriorities.TraceMsgInsp value.
            get { return DefaultPriorities.TraceMsgInsp; }
        }
        #endregion Priority
        #region OnStart

        ///<summary> <see cref = "IRestOperationInspector.OnStart"/></summary>
        void IRestOperationInspector.OnStart(
            IRestServiceOperationDesc serviceOperation, object req, string requestContent, string xmlRequestMsg)
        {
            // InfoProvider is an explicit interface implementation, so it can only be read through
            // a cast to IRestTracingOperationInspector.
            var infoProvider = (this as IRestTracingOperationInspector).InfoProvider;
			if (infoProvider == null)
				throw new ArgumentNullException("InfoProvider");

            // The request URL is taken from the ASP.NET HttpContext of the request being served,
            // not from the operation description.
            var request = HttpContext.Current.Request;
            // The stopwatch description combines the request URL, the operation's HTTP method and
            // the principal reported by the info provider.
            var stopwatch = new OperationStopwatch(
                 TraceSources.SvcOper, 
                 infoProvider.GetMethodName(serviceOperation), 
                 String.Format(
                    "url:'{0}' httpMethod:'{1}' client:'{2}'", request.Url.ToString(),
                    serviceOperation.HttpMethod, 
                    infoProvider.GetPrincipal()));

            // The indexer throws KeyNotFoundException if OnSubscribe did not register this method,
            // so subscription must precede every call.
            var attTrace = mRestOperationTracingAttributes[serviceOperation.MethodInfo];
            // The source-enabled check runs first, so the request is only converted to text when
            // the SvcReq source would actually write it at Info level.
            if (Tracer.IsTraceSourceEnabled(TraceSources.SvcReq, TraceSource.TracingLevel.Info))
            {
                // A null cached attribute means the operation has no tracing attribute, and the
                // request is traced; otherwise the attribute's TraceRequest flag decides.
                if (attTrace == null || attTrace.TraceRequest)
                {
                    stopwatch.WriteInfo(TraceSources.SvcReq, infoProvider.RequestToString(serviceOperation, req, requestContent));
                }
            }

            // The XML form of the request is governed separately, by the SvcReqXml source and the
            // TraceXmlRequest flag.
            if (Tracer.IsTraceSourceEnabled(TraceSources.SvcReqXml, TraceSource.TracingLevel.Info))
            {
                if (attTrace == null || attTrace.TraceXmlRequest)
                {
                    stopwatch.WriteInfo(
                        TraceSources.SvcReqXml, infoProvider.XmlRequestMsgToString(serviceOperation, req, xmlRequestMsg));
                }
            }

            // The stopwatch is stored under the key defined in the WCF half of this class, which
            // is how OnSuccessfulEnd and OnFault of the same call find it.
            CallContextManager.SetData(ServiceOperationStopwatchCustomDataKey, stopwatch);
        }

        #endregion OnStart
        #region OnSuccessfulEnd

        ///<summary> <see cref = "IRestOperationInspector.OnSuccessfulEnd"/></summary>
        void IRestOperationInspector.OnSuccessfulEnd(
            IRestServiceOperationDesc serviceOperation, object repl, string replyContent, string xmlReplyMsg)
        {
            // This relies on OnStart of the same call having stored a stopwatch under the shared
            // key.
            var stopwatch = (OperationStopwatch) CallContextManager.GetData(ServiceOperationStopwatchCustomDataKey);
            // The try/finally disposes the stopwatch even when the provider is missing or
            // formatting the reply throws.
            try
            {
                var infoProvider = (this as IRestTracingOperationInspector).InfoProvider;
				if (infoProvider == null)
					throw new ArgumentNullException("InfoProvider");

                var attTrace = mRestOperationTracingAttributes[serviceOperation.MethodInfo];

                // The XML reply is written before the plain reply, so the two entries appear in
                // that order under the stopwatch.
                if (Tracer.IsTraceSourceEnabled(TraceSources.SvcReplXml, TraceSource.TracingLevel.Info))
                {
                    if (attTrace == null || attTrace.TraceXmlReply)
                    {
                        stopwatch.WriteInfo(
                            TraceSources.SvcReplXml, infoProvider.XmlRequestMsgToString(serviceOperation, repl, xmlReplyMsg));
                    }
                }

                if (Tracer.IsTraceSourceEnabled(TraceSources.SvcRepl, TraceSource.TracingLevel.Info))
                {
                    if (attTrace == null || attTrace.TraceReply)
                    {
                        stopwatch.WriteInfo(TraceSources.SvcRepl, infoProvider.ReplyToString(serviceOperation, repl, replyContent));
                    }
                }
            }
            finally
            {
                // The disposed stopwatch stays in the call context, which is why OnFault checks
                // HasEnded before writing to it.
                stopwatch.Dispose();
            }
        }

        #endregion OnSuccessfulEnd
        #region OnFault

        ///<summary> <see cref = "IRestOperationInspector.OnFault"/></summary>
        void IRestOperationInspector.OnFault(
            IRestServiceOperationDesc serviceOperation, Exception error, string replyContent, string xmlReplyMsg)
        {
            string replyMessageBody;
            var infoProvider = (this as IRestTracingOperationInspector).InfoProvider;
			if (infoProvider == null)
				throw new ArgumentNullException("InfoProvider");

            // Without an exception, the raw reply content is traced as the fault body.
            if (error != null)
            {
                try
                {
                    // Formatting the exception can itself throw; the catch below records that and
                    // falls back to the raw reply content.
                    replyMessageBody = infoProvider.ExceptionToString(serviceOperation, error, replyContent);
                }
                catch (Exception ex)
                {
                    // This goes straight to Tracer under a fixed source name, because at this
                    // point no stopwatch has been fetched for the call.
                    Tracer.WriteError(
                        "TracingOperationInspector",
                        String.Format(
                            "Exception occured during serialization of the exception of type '{0}' (Message = '{1}'). Serialization exception :{2}{3}", 
                            error.GetType().FullName, 
                            error.Message, 
                            Environment.NewLine, 
                            ex.ToString()));
                    replyMessageBody = replyContent;
                }
            }
            else
            {
                replyMessageBody = replyContent;
            }

            // A logical operation is started when none is active, so the fault is traced inside
            // one even when OnStart never ran for this call.
            if (CorrelationManager.ActualOperationId == null)
            {
                CorrelationManager.StartLogicalOperation();
            }

            // The stopwatch stored by OnStart, if any, is reused as long as it has not ended.
            var stopwatch = (OperationStopwatch) CallContextManager.GetData(ServiceOperationStopwatchCustomDataKey);
            if (stopwatch != null)
            {
                // Ended stopwatches take no more entries; a new one at Error level records the fault
                // instead.
                if (stopwatch.HasEnded)
                {
                    // create new
                    stopwatch = new OperationStopwatch(TraceSources.SvcOper);
                    // The level is set before Begin, so the start entry of this recovery stopwatch
                    // is itself written at Error.
                    stopwatch.TracingLevel = TraceSource.TracingLevel.Error;
                    stopwatch.Begin(
                        infoProvider.GetMethodName(serviceOperation), 
                        String.Format(
                            "client:'{0}' Existing stopwatch hsa been already disposed. This start was traced from OnFail.", 
                            infoProvider.GetPrincipal()));
                }
            }
            else
            {
                // A null entry means OnStart never stored a stopwatch for this call, for example
                // because it threw before storing it.
                stopwatch = new OperationStopwatch(TraceSources.SvcOper);
                stopwatch.TracingLevel = TraceSource.TracingLevel.Error;
                stopwatch.Begin(
                    infoProvider.GetMethodName(serviceOperation), 
                    String.Format("client:'{0}' Operation start was not detected. This start was traced from OnFail.", infoProvider.GetPrincipal()));
            }

            // Raised to Error, the level every enabled source writes, so the fault entry is written.
            stopwatch.TracingLevel = TraceSource.TracingLevel.Error;
            // The leading newline places the fault body on its own line after the entry header.
            stopwatch.WriteError(TraceSources.SvcFault, String.Format("{0}{1}", Environment.NewLine, replyMessageBody));
            // Only the local stopwatch is disposed; the call context entry is not replaced by a
            // stopwatch created here.
            stopwatch.Dispose();
        }

        #endregion OnFault
        #region OnSubscribe

        ///<summary> <see cref = "IRestOperationInspector.OnSubscribe"/></summary>
        void IRestOperationInspector.OnSubscribe(IRestServiceDesc serviceDesc)
        {
            // Each operation of the service gets an entry, null when it has no
            // RestOperationTracingAttribute, so the lookups in the other hooks always find a key.
            foreach (IRestServiceOperationDesc description in serviceDesc.Operations)
            {
                var method = description.MethodInfo;
                var metaInfo = description.MetaInfo;

                var operationTracing = metaInfo.GetAttribute<RestOperationTracingAttribute>(null);
                if (operationTracing != null)
                {
                    // Dictionary.Add throws ArgumentException for a method that is already
                    // present, so the same REST operation can be subscribed only once per
                    // instance.
                    mRestOperationTracingAttributes.Add(method, operationTracing);
                }
                else
                {
                    // Null is stored explicitly; the other hooks read a null entry as "trace
                    // everything the enabled sources allow".
                    mRestOperationTracingAttributes.Add(method, null);
                }
            }
        }

        #endregion OnSubscribe
        #endregion IRestOperationInspector implementation
    }
}
