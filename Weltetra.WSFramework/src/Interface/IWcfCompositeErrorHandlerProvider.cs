/*
 * Looks up the composite error handler for a WCF dispatch runtime, through
 * GetCompositeErrorHandler or TryGetCompositeErrorHandler, which both return
 * IWcfCompositeErrorHandler.
 */
using System.ServiceModel.Dispatcher;
using Weltetra.Component.Interfaces;

namespace Weltetra.WSFramework.Interface
{
    public interface IWcfCompositeErrorHandlerProvider : IService
    {
        IWcfCompositeErrorHandler GetCompositeErrorHandler(DispatchRuntime dispatchRuntime);

        IWcfCompositeErrorHandler TryGetCompositeErrorHandler(DispatchRuntime dispatchRuntime);
    }
}
