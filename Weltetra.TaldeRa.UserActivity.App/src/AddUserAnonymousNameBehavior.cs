/*
 * Adds two SOAP headers to every request sent through an endpoint that uses
 * AddUserAnonymousNameBehavior: the behavior registers one shared inspector, and its
 * BeforeSendRequest reads the user's anonymous name and the force flag from Settings.Default at
 * send time. The behavior's other hooks do nothing.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;

using Weltetra.TaldeRa.UserActivity.App.Properties;

namespace Weltetra.TaldeRa.UserActivity.App
{
    public class AddUserAnonymousNameMessageInspector : IClientMessageInspector
    {

        #region Properties
        public static AddUserAnonymousNameMessageInspector Instance
        {
            get
            {
                return mInstance.Value;
            }
        }
        #endregion
        #region IClientMessageInspector
        private AddUserAnonymousNameMessageInspector()
        {
        }
        public object BeforeSendRequest(
            ref Message request, IClientChannel channel)
        {
            // Settings are read on each request, so a changed setting applies to the next call
            // without rebuilding the client.
            var nickHeader = new MessageHeader<string>(Settings.Default.UserAnonymousName);
            // The receiver matches on the header name and namespace, and both headers share this
            // namespace.
            request.Headers.Add(nickHeader.GetUntypedHeader(
                "UserAnonymousName", "http://www.weltetra.com/TaldeRa/IActivitySvc"));

            var forceHeader = new MessageHeader<bool>(Settings.Default.ForceUserAnonymousName);
            request.Headers.Add(forceHeader.GetUntypedHeader(
                "ForceUserAnonymousName", "http://www.weltetra.com/TaldeRa/IActivitySvc"));

            // No correlation state is needed, since AfterReceiveReply does nothing with the reply.
            return null;
        } // BeforeSendRequest

        public void AfterReceiveReply(ref Message reply, object correlationState)
        {
        }
        #endregion
        #region Private static methods and classes
        /// <summary>
        /// The inspector holds no fields, so one instance can be added to every client runtime.
        /// </summary>
        private static readonly Lazy<AddUserAnonymousNameMessageInspector> mInstance = 
            new Lazy<AddUserAnonymousNameMessageInspector>(() => new AddUserAnonymousNameMessageInspector());
        #endregion
    }
    public class AddUserAnonymousNameBehavior : IEndpointBehavior
    {
        public void ApplyClientBehavior(ServiceEndpoint endpoint,
            ClientRuntime clientRuntime)
        {
            clientRuntime.MessageInspectors.Add(AddUserAnonymousNameMessageInspector.Instance);
        }
        public void AddBindingParameters(ServiceEndpoint endpoint,
            BindingParameterCollection bindingParameters)
        {
        }
        public void ApplyDispatchBehavior(ServiceEndpoint endpoint,
            EndpointDispatcher endpointDispatcher)
        {
        }
        public void Validate(ServiceEndpoint endpoint)
        {
        }
    }
}
