/*
 * Logs each outgoing WCF client request and its reply to the archive log service, tagged with a
 * per-call id and the current principal's name, and times each call with an OperationStopwatch.
 * One instance acts as the configuration element, the endpoint behavior and the message inspector:
 * CreateBehavior returns the instance itself, and ApplyClientBehavior registers it as an
 * inspector. BeforeSendRequest builds CorrelationData, which WCF hands back to AfterReceiveReply
 * so the reply can be logged and the stopwatch closed.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using Weltetra.WSFramework.Transaction;
using System.ServiceModel.Channels;
using System.ServiceModel.Configuration;
using Weltetra.WSFramework.Interface;
using Weltetra.Component.Interfaces;
using Weltetra.WSFramework.Svc;
using Weltetra.WSFramework.IoC;
using Weltetra.Gems.Trace;

namespace Weltetra.WSFramework.Svc.WcfClient
{
    /// <summary>
    /// WCF client behavior extension allowing to log client calls (SOAP messages - request and response) 
    /// </summary>
    public class WcfClientCallLoggingBehavior : BehaviorExtensionElement, IClientMessageInspector, IEndpointBehavior
    {
        /// <summary>
        /// Both services are resolved once in the constructor from the component registry and are
        /// used for every message logged.
        /// </summary>
        private Weltetra.WSFramework.Interface.IWSArchiveLogService mArchiveLogService;
        private Weltetra.WSFramework.Interface.IWsSecurityProvider mWsSecurityProvider;

        public override Type BehaviorType
        {
            get { return GetType(); }
        }

        TraceSource traceSource = Tracer.GetSource("WcfClientCall");

        public WcfClientCallLoggingBehavior()
        {
            mArchiveLogService = ComponentRegistryStorage.Instance.GetService<IWSArchiveLogService>();
            mWsSecurityProvider = ComponentRegistryStorage.Instance.GetService<IWsSecurityProvider>();
        }

        public object BeforeSendRequest(ref Message request, IClientChannel channel)
        {
            CorrelationData correlationData = new CorrelationData();
            correlationData.Action = request.Headers.Action;
            // Appends a per-context counter to the transaction call id. For transaction id T,
            // successive calls get T(C1), T(C2) and so on.
            correlationData.CallId = string.Format("{0}(C{1})", WSTransactionContext.GetTransactionContext().CallId, GetCallNum("WcfClientCallLoggingBehavior.CallNum"));
            correlationData.Stopwatch = new OperationStopwatch(traceSource, request.Headers.Action);
            LogMessage(request, WSLogOperationTypeEnum.In, correlationData);
            // WCF passes this object back as correlationState to AfterReceiveReply for the same
            // call.
            return correlationData;
        }

        public void AfterReceiveReply(ref Message reply, object correlationState)
        {
            // Without correlation state, nothing is logged and no stopwatch is closed.
            if (correlationState != null)
            {
                CorrelationData correlationData = (CorrelationData)correlationState;
                LogMessage(reply, reply.IsFault ? WSLogOperationTypeEnum.Fault : WSLogOperationTypeEnum.Out, correlationData);
                if (reply.IsFault)
                {
                    // A fault raises the stopwatch's tracing level to Error before Dispose ends
                    // the timing.
                    correlationData.Stopwatch.TracingLevel = TraceSource.TracingLevel.Error;
                }
                correlationData.Stopwatch.Dispose();
            }
        }

        public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
        {
        }

        public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
            clientRuntime.MessageInspectors.Add(this);
        }

        public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
        {
        }

        public void Validate(ServiceEndpoint endpoint)
        {
        }

        private void LogMessage(Message message, WSLogOperationTypeEnum opType, CorrelationData correlationData)
        {
            if (message == null)
            {
                throw new ArgumentNullException("message");
            }
            if (correlationData == null)
            {
                throw new ArgumentNullException("correlationData");
            }
            byte[] body = null;
            // An empty message is logged with a null body. Otherwise the message's string form is
            // stored as UTF-8 bytes.
            if (!message.IsEmpty)
            {
                body = System.Text.Encoding.UTF8.GetBytes(message.ToString());
            }
            mArchiveLogService.Log(correlationData.CallId, DateTime.UtcNow, opType, correlationData.Action, body, GetPrincipal());
        }

        private string GetPrincipal()
        {
            IWsPrincipal principal = mWsSecurityProvider.CurrentPrincipal;
            // Falls back to "Unknown" when there is no principal, no identity, or an empty
            // identity name.
            if (principal == null || principal.Identity == null || string.IsNullOrEmpty(principal.Identity.Name))
            {
                return "Unknown";
            }
            else
            {
                return principal.Identity.Name;
            }
        }

        protected override object CreateBehavior()
        {
            return this;
        }

        /// <summary>
        /// Reads a counter from the call context, treating a missing value as 1, stores the value
        /// plus one and returns the value read. The first call returns 1 and leaves 2 stored.
        /// </summary>
        private int GetCallNum(string numDataKey)
        {
            object resultTmp = CallContextManager.GetData(numDataKey);
            if (resultTmp == null)
            {
                resultTmp = 1;
            }
            CallContextManager.SetData(numDataKey, (int)resultTmp + 1);
            return (int)resultTmp;
        }

        /// <summary>
        /// Carries the call id, the action and the running stopwatch from the request to its reply.
        /// </summary>
        public class CorrelationData
        {
            public string CallId;
            public string Action;
            public OperationStopwatch Stopwatch;
        }

    }
}
