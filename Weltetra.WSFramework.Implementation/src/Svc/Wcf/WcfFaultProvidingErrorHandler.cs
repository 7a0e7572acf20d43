/*
 * Turns unhandled service exceptions into typed WCF fault messages. HandleError marks every error
 * as handled, and ProvideFault, which needs FaultProvider to be set first, leaves FaultException
 * errors alone. For any other error it asks the provider for a detail object, a reason and a code.
 * It then wraps the detail in a FaultException<T> of the detail's runtime type and writes the
 * outgoing fault message from it, by default through a per-type XmlContractObjectSerializer held
 * in a static cache shared by all instances. A null detail leaves the fault message unchanged.
 */
namespace Weltetra.WSFramework.Svc.Wcf
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.ServiceModel;
	using System.ServiceModel.Channels;
	using System.ServiceModel.Description;
	using System.ServiceModel.Dispatcher;
	using System.Reflection;
	using Weltetra.WSFramework.Interface;
	using Weltetra.WSFramework.IoC;
	using Weltetra.WSFramework.Serializer;
	using System.Data.SqlClient;

	/// <summary>
	/// Wcf Fault Providing Error Handler
	/// </summary>
	[Weltetra.Component.Interfaces.Component]
	public class WcfFaultProvidingErrorHandler : IWcfFaultProvidingErrorHandler
	{
		/// <summary>
		/// Must be set before ProvideFault runs; it converts exceptions into detail, reason and
		/// code.
		/// </summary>
		public IWcfFaultProvider FaultProvider
		{
			get;
			set;
		}

		/// <summary>
		/// True selects the cached XML serializer path, false uses the fault exception's own
		/// message fault; the constructor sets it to true.
		/// </summary>
		public bool UseXmlSerialization
		{
			get;
			set;
		}

		/// <summary>
		/// Initializes a new instance of the WcfFaultProvidingErrorHandler class.
		/// </summary>
		public WcfFaultProvidingErrorHandler()
		{
			this.UseXmlSerialization = true;
		}

		/// <summary>
		/// This overriden method should always return true.
		/// </summary>
		/// <param name="error"></param>
		/// <returns></returns>
		public bool HandleError(Exception error)
		{
			// Returning true for every exception tells WCF the error has been handled.
			return true;
		}

		public void ProvideFault(Exception error, MessageVersion version, ref Message fault)
		{
			IWcfFaultProvider faultProvider = this.FaultProvider;
			FaultException faultException;
			MessageFault messageFault;

			if (null == faultProvider)
				throw new ArgumentNullException("FaultProvider");

			// A FaultException already carries its own fault, so the message WCF built for it is
			// kept.
			if (error is FaultException)
				return;

			// Finds the operation being called: the endpoint by the dispatcher's address, and the
			// dispatch operation by the incoming Action header; First throws if no operation
			// matches.
			ServiceEndpoint serviceEndpoint =
				OperationContext.Current.Host.Description.Endpoints.Find(OperationContext.Current.EndpointDispatcher.EndpointAddress.Uri);
			DispatchOperation dispatchOperation =
				OperationContext.Current.EndpointDispatcher.DispatchRuntime.Operations.Where(op => op.Action == OperationContext.Current.IncomingMessageHeaders.Action).First();
			OperationDescription operationDescription = serviceEndpoint.Contract.Operations.Find(dispatchOperation.Name);
			FaultReason reason;
			FaultCode code;
			object faultDetail = GetFaultDetail(operationDescription.SyncMethod,
													operationDescription.Faults,
													error,
													out reason,
													out code);


			if (null != faultDetail)
			{
				// A detail of runtime type Foo gives FaultException<Foo>, whose constructor takes
				// the detail, the reason and the code.
				Type genericFaultType = typeof(FaultException<>).MakeGenericType(new Type[1] { faultDetail.GetType() });

				faultException = (FaultException)Activator.CreateInstance(genericFaultType, new object[] { faultDetail, reason, code });

				if (this.UseXmlSerialization)
				{
					// The cache is static and shared across instances and calls, so every read and
					// add happens under this lock.
					lock (WcfFaultProvidingErrorHandler.mSerializerCache)
					{
						XmlContractObjectSerializer serializer;

						// Each detail type gets one serializer, built on first use and reused
						// after that.
						if (!WcfFaultProvidingErrorHandler.mSerializerCache.TryGetValue(faultDetail.GetType(), out serializer))
						{
							serializer = new XmlContractObjectSerializer(faultDetail.GetType());

							WcfFaultProvidingErrorHandler.mSerializerCache.Add(faultDetail.GetType(), serializer);
						}

						messageFault = MessageFault.CreateFault(faultException.Code, faultException.Reason, faultDetail, serializer);
					}

					fault = Message.CreateMessage(version, messageFault, faultException.Action);
				}
				else
				{
					// Without XML serialization, the FaultException builds its default message
					// fault.
					messageFault = faultException.CreateMessageFault();

					fault = Message.CreateMessage(version, messageFault, faultException.Action);
				}
			}
		}

		private object GetFaultDetail(MethodInfo method, FaultDescriptionCollection faults, Exception error, out FaultReason reason, out FaultCode code)
		{
			return this.FaultProvider.ConvertExceptionToFaultDetail(error, out reason, out code);
		}

		/// <summary>
		/// Maps fault detail types to their serializers; it is only accessed inside the lock in
		/// ProvideFault.
		/// </summary>
		private static Dictionary<Type, XmlContractObjectSerializer> mSerializerCache = new Dictionary<Type, XmlContractObjectSerializer>();
	}
}
