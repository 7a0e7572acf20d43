/*
 * Two lookups take the same ContractDescription and DispatchRuntime pair and return an
 * IWcfCompositeOperationInspector for that contract and runtime, through
 * GetCompositeOperationInspector or TryGetCompositeOperationInspector.
 */
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using Weltetra.Component.Interfaces;

namespace Weltetra.WSFramework.Interface
{
    public interface IWcfCompositeOperationInspectorProvider : IService
    {
        IWcfCompositeOperationInspector GetCompositeOperationInspector(
            ContractDescription contractDescription, DispatchRuntime dispatchRuntime);

        IWcfCompositeOperationInspector TryGetCompositeOperationInspector(
            ContractDescription contractDescription, DispatchRuntime dispatchRuntime);
    }
}
