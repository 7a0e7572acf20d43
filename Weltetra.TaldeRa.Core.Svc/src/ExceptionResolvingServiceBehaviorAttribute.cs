/*
 * Turns any unhandled service exception into a SOAP fault whose reason text holds the exception
 * chain, the call's CallId and the full exception dump. ApplyDispatchBehavior registers the
 * attribute instance itself as an error handler on the channel dispatchers, and WCF then calls
 * ProvideFault with each error and replaces the outgoing fault with the one built here.
 */
using System;
using System.CodeDom;
using System.Collections.ObjectModel;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Configuration;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.Text;

namespace Weltetra.TaldeRa.Core.Svc
{
	/// <summary>
	/// Attribute that caters for translation of exceptions. The fault sent to the client contains
	/// the chain of exception messages, the CallId and the full exception text.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface, Inherited = false, AllowMultiple = false)]
	public class ExceptionResolvingServiceBehaviorAttribute : Attribute, IServiceBehavior, IErrorHandler
	{
		public bool HandleError(Exception error)
		{
			// Returning false tells WCF the error was not handled here; this class only shapes the
			// fault message.
			return false; //we're not handling errors
		}

		public void ProvideFault(Exception error, MessageVersion version, ref Message fault)
		{
			var sb = new StringBuilder();
			// Walks the error and then each InnerException; an InvalidOperationException wrapping
			// an IOException gives "[InvalidOperationException]msg1 --> [IOException]msg2".
			for (var ex = error; ex != null; ex = ex.InnerException)
			{
				if (ex != error) sb.Append(" --> ");
				sb.Append('[').Append(ex.GetType().Name).Append(']').Append(ex.Message);
			}
			// CallContextManager.CallId returns the id already stored for this operation context
			// or creates one, so the id matches the one other code logged for the same call.
			sb.AppendLine().Append("CallId=").AppendLine(CallContextManager.CallId);
			sb.AppendLine("=============FULL============").Append(error.ToString());
		
			var faultException = new FaultException(sb.ToString(), new FaultCode("Sender"));
			var messageFault = faultException.CreateMessageFault();
			// Assigning through the ref parameter is what replaces the fault WCF would otherwise
			// send.
			fault = Message.CreateMessage(version, messageFault, faultException.Action);
		}

		public void AddBindingParameters(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase, Collection<ServiceEndpoint> endpoints, BindingParameterCollection bindingParameters)
		{
		}

		public void ApplyDispatchBehavior(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
		{
			foreach (ChannelDispatcher dispatcher in serviceHostBase.ChannelDispatchers.OfType<ChannelDispatcher>())
			{
				foreach (EndpointDispatcher ed in dispatcher.Endpoints)
				{
					// The channel dispatcher is reached through each endpoint's dispatch runtime.
					ed.DispatchRuntime.ChannelDispatcher.ErrorHandlers.Add(this);
				}
			}
		}

		public void Validate(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
		{
		}
	}
}
