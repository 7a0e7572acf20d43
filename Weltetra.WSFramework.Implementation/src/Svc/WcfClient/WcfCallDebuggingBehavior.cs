/*
 * Logs WCF client requests and replies to an attached debugger. Adding the behavior to a client
 * endpoint registers the same instance as a message inspector. For each request sent while a
 * debugger is attached, BeforeSendRequest logs it under a new GUID and returns the correlation
 * data. WCF hands that data back to AfterReceiveReply, so the reply is logged under the same id.
 * Requests sent with no debugger attached return null, and their replies are not logged.
 */
using System;
using System.Linq;
using System.ServiceModel.Dispatcher;
using System.ServiceModel.Channels;
using System.ServiceModel;
using System.Diagnostics;
using System.ServiceModel.Description;

namespace Weltetra.WSFramework.Svc.WcfClient
{
    public class WcfCallDebuggingBehavior : IClientMessageInspector, IEndpointBehavior
    {
        public class CorrelationData
        {
            public string CallId;
            public string Uri;
            public string Action;
        };

        public object BeforeSendRequest(ref Message request, IClientChannel channel)
        {
            if (Debugger.IsAttached)
            {
                CorrelationData corrData = new CorrelationData();

                corrData.Action = request.Headers.Action;
                // Via can be null, in which case an empty string is logged.
                corrData.Uri = (null != channel.Via) ? channel.Via.ToString() : "";
                corrData.CallId = Guid.NewGuid().ToString();

                LogMessage(request, true, corrData);

                return corrData;
            }
            else
            {
                return null; // nothing to correlate without an attached debugger
            }
        }

        public void AfterReceiveReply(ref Message reply, object correlationState)
        {
            if (null != correlationState)
            {
                // Only objects returned by BeforeSendRequest arrive here, so the cast holds.
                CorrelationData corrData = (CorrelationData)correlationState;

                LogMessage(reply, false, corrData);
            }
        }

        public void AddBindingParameters(
            ServiceEndpoint endpoint,
            BindingParameterCollection bindingParameters)
        {
            // nothing in here
        }

        public void ApplyClientBehavior(
            ServiceEndpoint endpoint,
            ClientRuntime clientRuntime)
        {
            // we're looking for messages!
            clientRuntime.MessageInspectors.Add(this);
        }

        public void ApplyDispatchBehavior(
            ServiceEndpoint endpoint,
            EndpointDispatcher endpointDispatcher)
        {
            // only client-side behavior, we don't do anything here
        }

        public void Validate(ServiceEndpoint endpoint)
        {
            // nothing to do here
        }

        private void LogMessage(Message message, bool isRequest, CorrelationData correlationData)
        {
            // Writes at level 0 under the category "ServiceCall"; message.ToString() puts the full
            // message text in the log line, which ends with a newline.
            Debugger.Log(0, "ServiceCall",
                String.Format("ServiceCall [{0}] : {1} '{2}' Action='{3}' Message={4}{5}",
                    correlationData.CallId,
                    isRequest ? "Request to" : "Reply from",
                    correlationData.Uri,
                    correlationData.Action,
                    message.ToString(),
                    Environment.NewLine));
        }
    }
}
