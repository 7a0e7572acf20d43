namespace Weltetra.WSFramework.Attributes
{
    using System;
    using System.ServiceModel.Description;
    using System.ServiceModel.Dispatcher;
    using Weltetra.WSFramework.Interface;
    using System.ServiceModel.Channels;
    using Weltetra.WSFramework.IoC;
    using System.Collections.Concurrent;
    using Weltetra.WSFramework.Svc.Wcf;


    /// <summary>
    /// Оperation behavior attribute for automatic application of WSF inspector functions
    /// this behavior is applied on contract (interface and the implementation)
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface, Inherited = false, AllowMultiple = false)]
    public class WsCommonServiceBehaviorAttribute : RestServiceBehaviorAttribute, IContractBehavior
    {
        /// <summary>
        /// Path to XSD schema that can override the generated XSD.
        /// Generated is used if schema is not specified
        /// </summary>
        public string InOutMsgXsd { get; set; }

		/// <summary>
		/// Bool value if operation authorization should be performed. Default=true
		/// </summary>
		public bool EnableOpAuthorization { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public WsCommonServiceBehaviorAttribute()
        {
			// Authorization is on unless the attribute sets EnableOpAuthorization = false.
			EnableOpAuthorization = true;
        }

        #region IContractBehavior members

		/// <summary>
		/// Initialize rest service API
		/// </summary>
		/// <param name="serviceDesc"></param>
		public override void OnServiceInit(IRestServiceDesc serviceDesc)
		{
			// Every inspector below is resolved from the shared registry, so the components must
			// be registered before the service is initialized.
			var componentRegistry = ComponentRegistryStorage.Instance;

			//xsd validation
			if (!string.IsNullOrEmpty(InOutMsgXsd))
			{
				// The XSD inspector is only created when a schema path is given. It gets its own
				// error handler instance from the registry.
				IRestXsdValidationOperationInspector xsdValidation = componentRegistry.GetComponent<IRestXsdValidationOperationInspector>();
				xsdValidation.XsdFile = InOutMsgXsd;
				xsdValidation.ValidationErrorHandler = componentRegistry.GetComponent<IXsdValidationErrorHandler>();
				serviceDesc.OperationInpsectors.Add(xsdValidation);
			}

			//logging
			IRestLoggingOperationInspector logging = componentRegistry.GetComponent<IRestLoggingOperationInspector>();
			serviceDesc.OperationInpsectors.Add(logging);

			//detailed tracing
			IRestTracingOperationInspector tracing = componentRegistry.GetComponent<IRestTracingOperationInspector>();
			// The info provider is assigned before the inspector is added, so the inspector is
			// never in the list without a provider.
			tracing.InfoProvider = componentRegistry.GetComponent<IRestOperationTracingInfoProvider>();
			serviceDesc.OperationInpsectors.Add(tracing);

			//transaction
			serviceDesc.OperationInpsectors.Add(componentRegistry.GetComponent<IRestWsTransactionEnvelopeProvider>());

			//op authorization
			if (EnableOpAuthorization)
			{
				serviceDesc.OperationInpsectors.Add(componentRegistry.GetComponent<IRestOperationAuthorizationOperationInspector>());
			}

			//fault handler
			serviceDesc.FaultProvider = componentRegistry.GetComponent<IRestFaultProvider>();
		}

        /// <summary>
        /// Not used
        /// </summary>
        /// <param name="contractDescription"></param>
        /// <param name="endpoint"></param>
        /// <param name="bindingParameters"></param>
        public void AddBindingParameters(ContractDescription contractDescription, ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
		{
            
		}

        /// <summary>
        /// Not used
        /// </summary>
        /// <param name="contractDescription"></param>
        /// <param name="endpoint"></param>
        /// <param name="clientRuntime"></param>
        public void ApplyClientBehavior(ContractDescription contractDescription, ServiceEndpoint endpoint, ClientRuntime clientRuntime)
		{
		}

        /// <summary>
        /// Apply dispatch behavior
        /// </summary>
        /// <param name="contractDescription"></param>
        /// <param name="endpoint"></param>
        /// <param name="dispatchRuntime"></param>
        public virtual void ApplyDispatchBehavior(ContractDescription contractDescription, ServiceEndpoint endpoint, DispatchRuntime dispatchRuntime)
		{
            var componentRegistry = ComponentRegistryStorage.Instance;

            // One composite inspector per contract and dispatch runtime. Every inspector added
            // below goes into its Inspectors collection.
            var compOpInspector = componentRegistry.GetService<IWcfCompositeOperationInspectorProvider>().GetCompositeOperationInspector(contractDescription, dispatchRuntime);

			// Called for its effect on the dispatch runtime. The returned handler is not kept.
			componentRegistry.GetService<IWcfCompositeErrorHandlerProvider>().GetCompositeErrorHandler(dispatchRuntime);

            if (!string.IsNullOrEmpty(InOutMsgXsd))
            {
                // Same as the REST path: schema validation is added only when InOutMsgXsd is set.
                IWcfXsdValidationOperationInspector xsdValidation = componentRegistry.GetComponent<IWcfXsdValidationOperationInspector>();
                xsdValidation.XsdFile = InOutMsgXsd;
                xsdValidation.ValidationErrorHandler = componentRegistry.GetComponent<IXsdValidationErrorHandler>();
                // Inspectors added here are placed by their Priority, not by the order of these
                // Add calls.
                compOpInspector.Inspectors.Add(xsdValidation);
            }

			// The call-id generator is added ahead of logging and tracing.
			compOpInspector.Inspectors.Add(componentRegistry.GetComponent<IWcfCallIdGeneratorOperationInspector>());
			compOpInspector.Inspectors.Add(componentRegistry.GetComponent<IWcfLoggingOperationInspector>());

			IWcfTracingOperationInspector tracing = componentRegistry.GetComponent<IWcfTracingOperationInspector>();
			tracing.InfoProvider = componentRegistry.GetComponent<IWcfOperationTracingInfoProvider>();
			compOpInspector.Inspectors.Add(tracing);

			compOpInspector.Inspectors.Add(componentRegistry.GetComponent<IWcfWsTransactionEnvelopeProvider>());

			if (EnableOpAuthorization)
			{
				// Authorization is skipped entirely when EnableOpAuthorization is false. The other
				// inspectors are always added.
				compOpInspector.Inspectors.Add(componentRegistry.GetComponent<IWcfOperationAuthorizationOperationInspector>());
			}
		}

        /// <summary>
        /// No-effect
        /// </summary>
        /// <param name="contractDescription"></param>
        /// <param name="endpoint"></param>
        public void Validate(ContractDescription contractDescription, ServiceEndpoint endpoint)
        {
            //nothing to do
        }

        #endregion
    }
}
