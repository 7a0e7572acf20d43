/*
 * Gives out a single composite operation inspector for a WCF dispatch runtime. The first
 * IWcfCompositeOperationInspector found in the runtime's MessageInspectors is reused; if there is
 * none, the virtual factory method creates one. The lookup does not add the created inspector to
 * MessageInspectors, so the caller has to do that, or the next call creates another.
 */
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

using Weltetra.Component.Interfaces;
using Weltetra.WSFramework.Interface;

namespace Weltetra.WSFramework.Svc.Wcf
{
    [Component]
    public class WcfCompositeOperationInspectorProvider : IWcfCompositeOperationInspectorProvider
    {
        #region IWcfOperationInspectorProvider Implementations

        /// <summary>
        /// Implemented explicitly, so callers reach it only through the interface.
        /// </summary>
        IWcfCompositeOperationInspector IWcfCompositeOperationInspectorProvider.GetCompositeOperationInspector(ContractDescription contractDescription, DispatchRuntime dispatchRuntime)
        {
            IWcfCompositeOperationInspector operationInspector = TryGetCompositeOperationInspector(contractDescription, dispatchRuntime);

            if (operationInspector == null)
            {
                operationInspector = CreateCompositeOperationInspector(contractDescription, dispatchRuntime);
            }

            return operationInspector;
        }

        public IWcfCompositeOperationInspector TryGetCompositeOperationInspector(ContractDescription contractDescription, DispatchRuntime dispatchRuntime)
        {
            // Checks the inspectors in collection order and returns the first composite one.
            foreach (IDispatchMessageInspector inspector in dispatchRuntime.MessageInspectors)
            {
                if (inspector is IWcfCompositeOperationInspector)
                {
                    return inspector as IWcfCompositeOperationInspector;
                }
            }

            return null;
        }

        #endregion IWcfOperationInspectorProvider Implementations


        #region IService Implementations

        void Weltetra.Component.Interfaces.IService.StartService()
        {
            // Nothing to do
        }

        void Weltetra.Component.Interfaces.IService.StopService()
        {
            // Nothing to do
        }

        #endregion IService Implementations

        /// <summary>
        /// Subclasses can override this to return a different inspector for the same contract and
        /// runtime.
        /// </summary>
        protected virtual IWcfCompositeOperationInspector CreateCompositeOperationInspector(ContractDescription contractDescription, DispatchRuntime dispatchRuntime)
        {
            return new WcfCompositeOperationInspector(contractDescription, dispatchRuntime);
        }
    }
}
