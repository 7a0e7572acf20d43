using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;
using System.ServiceModel.Description;
using System.Text;
using Weltetra.Component.Interfaces;
using Weltetra.WSFramework.Interface;
using Weltetra.Gems.Trace;
using System.Collections.ObjectModel;
using Weltetra.WSFramework.IoC;
using System.Web;
using System.Reflection;



namespace Weltetra.WSFramework.Svc.Wcf
{
	/// <summary>
	/// This is a composite operation inspector which registers an error handler,
	/// and message inspector using WCF service model. Provides entry points for a set of operation inspectors.
	/// Operation inspectors are registered in the Inspectors collection.
	/// </summary>
	/// <remarks>
	/// Note that always provide the server channel with a composite operation inspector instance. 
	/// Hook this inspector to the dispatch runtime
	/// </remarks>
	public class WcfCompositeOperationInspector : IErrorHandler, IDispatchMessageInspector, IWcfCompositeOperationInspector
	{
		#region Fields
		TraceSource mTraceSource = Tracer.GetSource("WcfCompositeOperationInspector");
		ReadOnlyCollection<System.Reflection.MethodInfo> mServiceOperations;
		Dictionary<System.Reflection.MethodInfo, System.ServiceModel.Description.OperationDescription> mOperationDescriptions 
			= new Dictionary<System.Reflection.MethodInfo, System.ServiceModel.Description.OperationDescription>();

		// required for SOAP message body logging
		IWcfFaultProvidingErrorHandler mFaultProvidingErrorHandler;
		ContractDescription mContractDescription;
		System.Xml.XmlWriterSettings mXmlWriterSettings;
		
		WcfOperationInspectorCollection mInspectors = new WcfOperationInspectorCollection();

		#endregion


		/// <summary>
		/// a collection of operation inspectors
		/// </summary>
		/// <remarks>
		/// Note that the inspectors entry points do not throw exceptions
		/// </remarks>
		public WcfOperationInspectorCollection Inspectors
		{
			get { return this.mInspectors; }
		}

		/// <summary>
		/// ctor
		/// </summary>
		/// <param name="contractDescription">WCF service contract, or service runtime</param>
		/// <param name="dispatchRuntime">WCF dispatch runtime, or service runtime</param>
		public WcfCompositeOperationInspector(ContractDescription contractDescription, DispatchRuntime dispatchRuntime) 
		{
			if (contractDescription == null)
			{
				throw new ArgumentNullException("contractDescription");
			}

			if (dispatchRuntime == null)
			{
				throw new ArgumentNullException("dispatchRuntime");
			}

			// Subscribed before any inspector can be added, so every inspector receives
			// OnSubscribe; mServiceOperations is only set later, so an inspector added from inside
			// this constructor would get null operations.
			mInspectors.ItemAdded += new WcfOperationInspectorCollection.AddRemoveHandler(mInspectors_ItemAdded);

			// required for SOAP message body logging
			this.mContractDescription = contractDescription;
			
			// register the message inspector for the server binding
			dispatchRuntime.MessageInspectors.Add(this);

			List<System.Reflection.MethodInfo> methods = new List<System.Reflection.MethodInfo>();
			foreach (System.ServiceModel.Dispatcher.DispatchOperation serviceOperation in dispatchRuntime.Operations)
			{
				// store the operation descriptions
				System.ServiceModel.Description.OperationDescription operDesc = contractDescription.Operations.Find(serviceOperation.Name);
				// Async-pattern operations have no SyncMethod, so the Begin method is used as the
				// key; the same key is handed to the parameter inspector and looked up in
				// GetResponseBody.
				MethodInfo key = operDesc.SyncMethod ?? operDesc.BeginMethod ?? operDesc.TaskMethod;
				methods.Add(key);
				// Dictionary.Add throws on a duplicate key, so two dispatch operations resolving
				// to the same method would fail construction.
				mOperationDescriptions.Add(key, operDesc);

				// register the parameter inspector for all of the located service operations
				serviceOperation.ParameterInspectors.Add(new WcfParameterInspector(this, key));
			}

			// initialize the operations collection
			mServiceOperations = new ReadOnlyCollection<MethodInfo>(methods);

			// register the behavior's error handler to the server binding
			IWcfCompositeErrorHandlerProvider errorHandlerProvider = ComponentRegistryStorage.Instance.GetService<IWcfCompositeErrorHandlerProvider>();
			// Inserted at position 0 so this handler's ProvideFault runs ahead of the other
			// composite handlers.
			errorHandlerProvider.GetCompositeErrorHandler(dispatchRuntime).ErrorHandlers.Add(this, 0);

			// required for SOAP message body logging
			this.mXmlWriterSettings = this.CreateXmlWriterSettings();
			IComponentRegistry registry = ComponentRegistryStorage.Instance;
			this.mFaultProvidingErrorHandler = registry.GetComponent<IWcfFaultProvidingErrorHandler>();
			// XML serialization is turned on because GetMessageBody reads the fault text produced
			// through this handler.
			this.mFaultProvidingErrorHandler.UseXmlSerialization = true;
			this.mFaultProvidingErrorHandler.FaultProvider = registry.GetComponent<IWcfFaultProvider>();
		}


		#region IDispatchMessageInspector interface implementation

		object IDispatchMessageInspector.AfterReceiveRequest(ref Message request, IClientChannel channel, InstanceContext instanceContext)
		{
			// required for SOAP message body logging
			if (OperationContext.Current != null)
			{
				WcfOperationContext context = WcfOperationContext.Current;
				// The body is read here because later stages cannot read it again;
				// OnOperationStart takes it from the operation context.
				context.RequestMsgBody = this.GetMessageBody(request);
			}
			return null;
		}

		void IDispatchMessageInspector.BeforeSendReply(ref Message reply, object correlationState)
		{
		}

		#endregion


		#region internal methods called from the parameter inspector

		internal void OnOperationStart(System.Reflection.MethodInfo serviceOperation, object req) 
		{
			// required for SOAP message body logging
			WcfOperationContext context = WcfOperationContext.Current;
			context.ServiceOperation = serviceOperation;

			foreach (IWcfOperationInspector inspector in mInspectors) 
			{
				inspector.OnStart(serviceOperation, req, context.RequestMsgBody);
			}

			// Cleared once inspectors have seen it so the request text does not stay on the
			// context for the rest of the call.
			context.RequestMsgBody = null;
		}

		internal void OnOperationEnd(System.Reflection.MethodInfo serviceOperation, object[] outputs, object returnValue) 
		{
			// required for SOAP message body logging
			WcfOperationContext context = WcfOperationContext.Current;
			string message = this.GetResponseBody(returnValue);

			// Inspectors are notified in reverse registration order, so the last one started is
			// the first one ended.
			for (int i = mInspectors.Count - 1; i >= 0; i--)
			{
				IWcfOperationInspector inspector = mInspectors[i];
				// Unlike the fault path, an exception here is not caught and stops the remaining
				// inspectors.
				inspector.OnSuccessfulEnd(context.ServiceOperation, returnValue, message);
			}
		}

		#endregion


		#region IErrorHandler interface implementation

		bool IErrorHandler.HandleError(Exception error)
		{
			// we are not interested in handling errors here - just letting somebody else handle this error and not us
			return false;
		}

		void IErrorHandler.ProvideFault(Exception ex, MessageVersion version, ref Message fault)
		{
			// required for SOAP message body logging
			if (OperationContext.Current != null)
			{
				WcfOperationContext context = WcfOperationContext.Current;
				this.CreateFaultMessage(ex, version, ref fault);
				string message = this.GetMessageBody(fault);

				// Reverse order, matching OnOperationEnd.
				for (int i = mInspectors.Count - 1; i >= 0; i--)
				{
					IWcfOperationInspector inspector = mInspectors[i];
					try
					{
						inspector.OnFault(context.ServiceOperation, ex, message);
					}
					catch (Exception insEx)
					{
						Tracer.WriteError(mTraceSource,
							string.Format("{0} '{1}' has thrown an exception during a fault processing:\n{2}", typeof(IWcfOperationInspector).Name, inspector.GetType().FullName, insEx.ToString()));
						Tracer.WriteError(mTraceSource,
							string.Format("{0} '{1}' has thrown an exception during a fault processing, which has overwritten an original fault message:\n{2}", typeof(IWcfOperationInspector).Name, inspector.GetType().FullName, message));
						// A throwing inspector replaces the fault: the remaining inspectors see
						// the inspector's exception and the new fault body instead of the original
						// one.
						this.CreateFaultMessage(insEx, version, ref fault);
						message = this.GetMessageBody(fault);
						ex = insEx;
					}
				}
			}
		}

		#endregion


		#region private methods

		private void mInspectors_ItemAdded(WcfOperationInspectorCollection collection, IWcfOperationInspector inspector)
		{
			inspector.OnSubscribe(mContractDescription.ContractType, mServiceOperations);
		}

		// required for SOAP message body logging
		private void CreateFaultMessage(Exception ex, MessageVersion version, ref Message fault)
		{
			mFaultProvidingErrorHandler.ProvideFault(ex, version, ref fault);
		}

		// required for SOAP message body logging
		private string GetMessageBody(Message msg)
		{
			string msgStr = msg.ToString();
			// Capacity is only a guess that the body is about half of the whole envelope text.
			StringBuilder buffBodyMsg = new StringBuilder(msgStr.Length / 2);

			bool extractingBody = false;
			using (var writer = System.Xml.XmlWriter.Create(buffBodyMsg, this.mXmlWriterSettings))
			{
				using (var reader = this.GetMessageReader(msgStr))
				{
					while (reader.Read())
					{
						// The end check comes before the write so the closing Body tag itself is
						// not copied.
						if (extractingBody && this.IsBodyEndElement(reader))
						{
							extractingBody = false;
						}

						if (extractingBody)
						{
							this.WriteShalowNode(reader, writer);
						}

						// The start check comes after the write so the opening Body tag itself is
						// not copied; only its children are.
						if (this.IsBodyElement(reader))
						{
							extractingBody = true;
						}
					}
				}
			}

			return buffBodyMsg.ToString();
		}

		// required for SOAP message body logging
		private string GetResponseBody(object responseObj)
		{
			WcfOperationContext context = WcfOperationContext.Current;
			string bodyTxt;
			// Throws KeyNotFoundException if ServiceOperation was not set by OnOperationStart for
			// this call.
			var operationDesc = this.mOperationDescriptions[context.ServiceOperation];
			Type returnType = operationDesc.SyncMethod == null && operationDesc.EndMethod != null && context.ServiceOperation == operationDesc.BeginMethod
				? operationDesc.EndMethod.ReturnType : context.ServiceOperation.ReturnType;
			System.Xml.Serialization.XmlSerializer serializer = XmlSerializerCache.Instance.GetSerializer(returnType);
			using (var stringWriter = new System.IO.StringWriter())
			{
				using (var writer = System.Xml.XmlWriter.Create(stringWriter, this.mXmlWriterSettings))
				{
					// Wraps the serialized return value as "<OperationName>Response" in the
					// contract namespace, e.g. operation GetItem gives GetItemResponse.
					writer.WriteStartElement(string.Format("{0}Response", operationDesc.Name), this.mContractDescription.Namespace);
					serializer.Serialize(writer, responseObj);
					writer.WriteEndElement();
				}

				stringWriter.Flush();
				bodyTxt = stringWriter.GetStringBuilder().ToString();
			}

			return bodyTxt;
		}

		// required for SOAP message body logging
		private System.Xml.XmlWriterSettings CreateXmlWriterSettings()
		{
			return new System.Xml.XmlWriterSettings 
			{ OmitXmlDeclaration = true, Indent = false, Encoding = Encoding.UTF8 };
		}

		// required for SOAP message body logging
		private void WriteShalowNode(System.Xml.XmlReader reader, System.Xml.XmlWriter writer)
		{
			switch (reader.NodeType)
			{
				case System.Xml.XmlNodeType.Element:
					writer.WriteStartElement(reader.Prefix, reader.LocalName, reader.NamespaceURI);
					writer.WriteAttributes(reader, true);
					// The reader gives no EndElement for an empty element, so it must be closed
					// here to keep the output balanced.
					if (reader.IsEmptyElement)
					{
						writer.WriteEndElement();
					}
					break;
				case System.Xml.XmlNodeType.Text:
					writer.WriteString(reader.Value);
					break;
				case System.Xml.XmlNodeType.CDATA:
					writer.WriteCData(reader.Value);
					break;
				case System.Xml.XmlNodeType.EntityReference:
					writer.WriteEntityRef(reader.Name);
					break;
				case System.Xml.XmlNodeType.ProcessingInstruction:
				case System.Xml.XmlNodeType.XmlDeclaration:
					writer.WriteProcessingInstruction(reader.Name, reader.Value);
					break;
				case System.Xml.XmlNodeType.Comment:
					writer.WriteComment(reader.Value);
					break;
				case System.Xml.XmlNodeType.DocumentType:
					writer.WriteDocType(reader.Name, reader.GetAttribute("PUBLIC"), reader.GetAttribute("SYSTEM"), reader.Value);
					break;
				case System.Xml.XmlNodeType.Whitespace:
				case System.Xml.XmlNodeType.SignificantWhitespace:
					writer.WriteWhitespace(reader.Value);
					break;
				case System.Xml.XmlNodeType.EndElement:
					writer.WriteFullEndElement();
					break;
				default:
					break;
			}
		}

		// required for SOAP message body logging
		private bool IsBodyElement(System.Xml.XmlReader xmlReader)
		{
			// Matches the Body element directly under the envelope (depth 1), for both SOAP 1.1
			// and SOAP 1.2 namespaces.
			return System.Xml.XmlNodeType.Element == xmlReader.NodeType && 1 == xmlReader.Depth 
				&& "Body" == xmlReader.LocalName 
				&& ("http://schemas.xmlsoap.org/soap/envelope/" == xmlReader.NamespaceURI || "http://www.w3.org/2003/05/soap-envelope" == xmlReader.NamespaceURI);
		}

		// required for SOAP message body logging
		private bool IsBodyEndElement(System.Xml.XmlReader xmlReader)
		{
			// Any end element at depth 1 counts; inside an envelope that only occurs after a Body
			// or Header child.
			return System.Xml.XmlNodeType.EndElement == xmlReader.NodeType && 1 == xmlReader.Depth;
		}

		// required for SOAP message body logging
		private System.Xml.XmlReader GetMessageReader(string message)
		{
			System.Xml.XmlReaderSettings xmlReaderSettings = new System.Xml.XmlReaderSettings();
			xmlReaderSettings.IgnoreWhitespace = true;
			xmlReaderSettings.CloseInput = true;

			return System.Xml.XmlReader.Create(new System.IO.StringReader(message), xmlReaderSettings);
		}

		#endregion
	}
}
