/*
 * Client endpoint behavior that registers itself as a message inspector and, when a reply is a
 * SOAP fault, throws a FaultException whose message combines the fault string and the raw detail
 * XML. The reply is turned into a string and reloaded as an XmlDocument so that both parts can be
 * picked out by XPath.
 */
using System;
using System.Xml;
using System.Text;
using System.ServiceModel;
using System.ServiceModel.Dispatcher;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;

namespace Weltetra.WSFramework.Svc.WcfClient
{
    /// <summary>
    /// Workaround for SOAP Faults with FaultException-to-FaultException chaining.
    /// Injects Fault message into default FaultException message thrown initially by <see cref="IClientMessageInspector.AfterReceiveReply"/>.
    /// </summary>
    public class ExtractFaultDetailBehavior : IClientMessageInspector, IEndpointBehavior
    {

        #region IClientMessageInspector Members

        public void AfterReceiveReply(ref Message reply, object correlationState)
        {
            if (reply.IsFault)
            {
                String message = reply.ToString();
                XmlDocument doc = new XmlDocument();
                // With no resolver, external DTDs and entities named in the reply are not fetched.
                doc.XmlResolver = null;
                doc.LoadXml(message);
                XmlNamespaceManager nsManager = new XmlNamespaceManager(doc.NameTable);
                // Only the SOAP 1.1 envelope namespace is mapped; faultstring and detail are
                // unqualified there, so the paths name them without a prefix, and other envelope
                // versions fall back to "Fault" and 'null'.
                nsManager.AddNamespace("s", "http://schemas.xmlsoap.org/soap/envelope/");
                StringBuilder sb = new StringBuilder();
                var faultstring = doc.SelectSingleNode("/s:Envelope/s:Body/s:Fault/faultstring/text()", nsManager);
                if (faultstring != null)
                {
                    sb.Append(faultstring.Value);
                }
                else
                {
                    sb.Append("Fault");
                }
                sb.AppendLine();

                var faultdetail = doc.SelectSingleNode("/s:Envelope/s:Body/s:Fault/detail", nsManager);
                // E.g. a fault with text Denied and a detail element yields "Denied", a newline,
                // then " FaultDetail = <detail>...</detail>".
                sb.Append(" FaultDetail = ");
                if (faultdetail != null)
                {
                    sb.Append(faultdetail.OuterXml);
                }
                else
                {
                    sb.Append("'null'");
                }
                sb.AppendLine();

                // The exception propagates to the proxy call in place of WCF's usual handling of
                // the fault reply.
                throw new FaultException(sb.ToString());

            }
        }

        public object BeforeSendRequest(ref Message request, IClientChannel channel)
        {
            return null;
        }

        #endregion

        #region IEndpointBehavior Members

        public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
        {
        }

        public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
            // Registration happens only on the client runtime; the dispatch hook leaves services
            // untouched.
            clientRuntime.MessageInspectors.Add(this); //subscribe to message inspector (we assume endpoint to be a client)
        }

        public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
        {
        }

        public void Validate(ServiceEndpoint endpoint)
        {
        }

        #endregion
    }
}
