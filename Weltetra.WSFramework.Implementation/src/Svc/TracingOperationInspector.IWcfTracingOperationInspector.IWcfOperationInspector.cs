/*
 * Traces WCF service operations and holds the state shared with the REST half of this partial
 * class: the call-context key for the per-call stopwatch and a static client call id provider.
 * OnStart builds a description from the optional client call id and the principal, starts an
 * OperationStopwatch, optionally writes the request and stores the stopwatch in the call context.
 * OnSuccessfulEnd takes it back, optionally writes the reply and disposes it. OnFault formats the
 * exception and writes it at Error level on the stored stopwatch, or on a new one when none is
 * usable. OnSubscribe caches each method's WcfOperationTracingAttribute, and the InfoProvider must
 * be set before any hook runs.
 */
using System.Reflection;

namespace Weltetra.WSFramework.Svc
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.ServiceModel;
    using System.ServiceModel.Dispatcher;
    using System.Text;

    using Weltetra.Component.Interfaces;
    using Weltetra.Gems.Trace;
    using Weltetra.WSFramework.Attributes;
    using Weltetra.WSFramework.Interface;

    /// <summary> Defines a WCF operation inspector for tracing.
    /// </summary>
    /// <remarks> Partial class is splitted into files by operation type.
    /// </remarks>
    [Component]
    public partial class TracingOperationInspector : IWcfTracingOperationInspector
    {
        /// <summary>
        /// The custom operation data key where the stopwatch is stored.
        /// </summary>
        internal static readonly string ServiceOperationStopwatchCustomDataKey = "ServiceOperationStopwatch";

        #region mClientCallIdProvider

        /// <summary>Stores value for property ClientCallIdProvider service.</summary>
        /// <remarks>Using local variable to have defined properly lifetime conditions regardless of property value changes.</remarks>
        private static IClientCallIdProvider mClientCallIdProvider = Weltetra.WSFramework.IoC.ComponentRegistryStorage.Instance.GetService<IClientCallIdProvider>(null, null, false, null);
        #endregion mClientCallIdProvider

        #region mWcfOperationTracingAttributes

        /// <summary> Cache of the service operations attritutes.
        /// </summary>
        private Dictionary<MethodInfo, WcfOperationTracingAttribute> mWcfOperationTracingAttributes 
            = new Dictionary<MethodInfo, WcfOperationTracingAttribute>();
        #endregion mWcfOperationTracingAttributes

        #region IWcfTracingOperationInspector implementation

        #region InfoProvider

        ///<summary> <see cref = "IWcfTracingOperationInspector.InfoProvider"/></summary>
        IWcfOperationTracingInfoProvider IWcfTracingOperationInspector.InfoProvider
        {get; set;}

        #endregion InfoProvider
        #endregion IWcfTracingOperationInspector implementation

        #region IWcfOperationInspector implementation

        #region Priority

        ///<summary> <see cref = "IWcfOperationInspector.Priority"/></summary>
        int IWcfOperationInspector.Priority
        {
            // The WCF and REST roles of this partial class report the same
            // DefaultPriorities.TraceMsgInsp value.
            get { return DefaultPriorities.TraceMsgInsp;
            }
        }
        #endregion Priority
        #region OnStart

        ///<summary> <see cref = "IWcfOperationInspector.OnStart"/></summary>
        public void OnStart(MethodInfo serviceOperation, object req, string requestMessageBody)
        {
            // InfoProvider is an explicit interface member, so it is read through a cast; without
            // a provider the call fails before any stopwatch is stored.
            var infoProvider = (this as IWcfTracingOperationInspector).InfoProvider;
			if (infoProvider == null)
				throw new ArgumentNullException("InfoProvider");

            // The description is built in pieces; for example, call id "42" and principal "svc"
            // give ClientCallId: '42' client:'svc', and without a call id only the client part
            // remains.
            var sb = new StringBuilder();
            // The id comes from the static provider resolved when the type was initialised; when
            // no provider was registered it is null and the prefix is left out.
            var clientCallId = this.GetClientCallId();
            if (clientCallId != null)
                sb.Append("ClientCallId: '").Append(clientCallId).Append("' ");
            sb.Append("client:'").Append(infoProvider.GetPrincipal()).Append('\'');
            var stopwatch = new OperationStopwatch(
                TraceSources.SvcOper,
                infoProvider.GetMethodName(serviceOperation),
                sb.ToString());

            // The indexer throws KeyNotFoundException for a method that OnSubscribe never
            // registered.
            var attTrace = mWcfOperationTracingAttributes[serviceOperation];
            // The source-enabled check comes first, so the request is only converted to text when
            // the SvcReq source would write it at Info level.
            if (Tracer.IsTraceSourceEnabled(TraceSources.SvcReq, TraceSource.TracingLevel.Info))
            {
                // A null attribute means the method has no WcfOperationTracingAttribute, and the
                // request is traced; otherwise TraceRequest decides.
                if (attTrace == null || attTrace.TraceRequest)
                {
                    stopwatch.WriteInfo(
                        TraceSources.SvcReq, 
                        infoProvider.RequestToString(serviceOperation, req, requestMessageBody, requestMessageBody));
                }
            }
            // OnSuccessfulEnd and OnFault of the same call find the stopwatch through this
            // call-context key.
            CallContextManager.SetData(ServiceOperationStopwatchCustomDataKey, stopwatch);
        }

        #endregion OnStart
        #region OnSuccessfulEnd

        ///<summary> <see cref = "IWcfOperationInspector.OnSuccessfulEnd"/></summary>
        public void OnSuccessfulEnd(MethodInfo serviceOperation, object reply, string replyMessageBody)
        {
            // This relies on OnStart of the same call having stored a stopwatch under the shared
            // key.
            var stopwatch = (OperationStopwatch) CallContextManager.GetData(ServiceOperationStopwatchCustomDataKey);
            // The finally block disposes the stopwatch even when the provider is missing or
            // formatting the reply throws.
            try
            {
                var infoProvider = (this as IWcfTracingOperationInspector).InfoProvider;
				if (infoProvider == null)
					throw new ArgumentNullException("InfoProvider");

                var attTrace = mWcfOperationTracingAttributes[serviceOperation];
                // The reply is only converted to text when the SvcRepl source is enabled at Info
                // level and the attribute, if any, allows TraceReply.
                if (Tracer.IsTraceSourceEnabled(TraceSources.SvcRepl, TraceSource.TracingLevel.Info))
                {
                    if (attTrace == null || attTrace.TraceReply)
                    {
                        stopwatch.WriteInfo(
                            TraceSources.SvcRepl, 
                            infoProvider.ReplyToString(serviceOperation, reply, replyMessageBody, replyMessageBody));
                    }
                }
            }
            finally
            {
                // The disposed stopwatch is left in the call context, which is what OnFault's
                // HasEnded check later detects.
                stopwatch.Dispose();
            }
        }

        #endregion OnSuccessfulEnd
        #region OnFault

        ///<summary> <see cref = "IWcfOperationInspector.OnFault"/></summary>
        public void OnFault(MethodInfo serviceOperation, Exception error, string faultMessageBody)
        {
            string replyContent;
            var infoProvider = (this as IWcfTracingOperationInspector).InfoProvider;
			if (infoProvider == null)
				throw new ArgumentNullException("InfoProvider");

            // With no exception, the raw fault message body is traced unchanged.
            if (error != null)
            {
                try
                {
                    // Formatting the exception can itself throw; the catch records the formatting
                    // failure and falls back to the raw fault body.
                    replyContent = infoProvider.ExceptionToString(serviceOperation, error, faultMessageBody, faultMessageBody);
                }
                catch (Exception ex)
                {
                    // This is written straight through Tracer under a fixed source name, because
                    // no stopwatch has been fetched yet.
                    Tracer.WriteError(
                        "TracingOperationInspector",
                        String.Format(
                            "Exception occured during serialization of the exception of type '{0}' (Message = '{1}'). Serialization exception :{2}{3}", 
                            error.GetType().FullName, 
                            error.Message, 
                            Environment.NewLine, 
                            ex.ToString()));
                    replyContent = faultMessageBody;
                }
            }
            else
            {
                replyContent = faultMessageBody;
            }

            // A logical operation is started when none is active, so the fault is traced inside
            // one even if OnStart never ran.
            if (CorrelationManager.ActualOperationId == null)
            {
                CorrelationManager.StartLogicalOperation();
            }

            // A stopwatch stored by OnStart is reused unless it has already ended.
            var stopwatch = (OperationStopwatch) CallContextManager.GetData(ServiceOperationStopwatchCustomDataKey);
            if (stopwatch != null)
            {
                // A stopwatch already ended by OnSuccessfulEnd cannot take more entries, so a
                // fresh one is begun at Error level to record the fault.
                if (stopwatch.HasEnded)
                {
                    // create new
                    stopwatch = new OperationStopwatch(TraceSources.SvcOper);
                    // The level is set before Begin, so the start entry of this recovery stopwatch
                    // is written at Error too.
                    stopwatch.TracingLevel = TraceSource.TracingLevel.Error;
                    stopwatch.Begin(
                        infoProvider.GetMethodName(serviceOperation), 
                        String.Format(
                            "client:'{0}' Existing stopwatch hsa been already disposed. This start was traced from OnOperationFail.", 
                            infoProvider.GetPrincipal()));
                }
            }
            else
            {
                // A missing stopwatch means OnStart stored none for this call, for example because
                // it threw before storing it.
                stopwatch = new OperationStopwatch(TraceSources.SvcOper);
                stopwatch.TracingLevel = TraceSource.TracingLevel.Error;
                stopwatch.Begin(
                    infoProvider.GetMethodName(null), 
                    String.Format(
                        "client:'{0}' Operation start was not detected. This start was traced from OnOperationFail.", 
                        infoProvider.GetPrincipal()));
            }

            // Faults are written at Error, the level every enabled source writes.
            stopwatch.TracingLevel = TraceSource.TracingLevel.Error;
            // The leading newline places the fault content on its own line below the entry header.
            stopwatch.WriteError(TraceSources.SvcFault, String.Format("{0}{1}", Environment.NewLine, replyContent));
            // Only the local stopwatch is disposed; the call-context entry is not replaced by a
            // stopwatch created here.
            stopwatch.Dispose();
        }

        #endregion OnFault
        #region OnSubscribe

        ///<summary> <see cref = "IWcfOperationInspector.OnSubscribe"/></summary>
        public void OnSubscribe(Type contractType, IList<MethodInfo> serviceOperations)
        {
            // Every method gets an entry, null when it has no WcfOperationTracingAttribute, so the
            // indexer lookups in the other hooks find a key.
            foreach (MethodInfo method in serviceOperations)
            {
                // Passing true also finds the attribute on an overridden base method; only the
                // first returned attribute is used.
                var operationTracing = method.GetCustomAttributes(typeof(WcfOperationTracingAttribute), true);
                if (operationTracing != null && operationTracing.Length > 0)
                {
                    // Dictionary.Add throws ArgumentException for a method already present, so a
                    // contract's operations can be subscribed only once per instance.
                    mWcfOperationTracingAttributes.Add(method, ((WcfOperationTracingAttribute) operationTracing[0]));
                }
                else
                {
                    mWcfOperationTracingAttributes.Add(method, null);
                }
            }
        }

        #endregion OnSubscribe
        #endregion IWcfOperationInspector implementation

        #region GetClientCallId

        /// <summary> Gets the client call identifier, if a provider is available.
        /// </summary>
        /// <returns>Client call identifier or <c>null</c>.</returns>
        private string GetClientCallId()
        {
            // The provider is optional; without one, OnStart leaves the ClientCallId part out of
            // the description.
            if (mClientCallIdProvider == null)
                return null;
            return mClientCallIdProvider.ClientCallId;
        }

        #endregion GetClientCallId
    }
}
