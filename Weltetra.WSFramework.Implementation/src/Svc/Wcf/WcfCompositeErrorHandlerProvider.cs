/*
 * Finds or creates the composite error handler for a WCF dispatch runtime by searching its channel
 * dispatcher's ErrorHandlers collection. GetCompositeErrorHandler returns an existing one when
 * present and otherwise creates one only while the collection is still empty;
 * TryGetCompositeErrorHandler does the lookup alone. The service start and stop hooks do nothing.
 */
using System;
using Weltetra.Component.Interfaces;
using Weltetra.WSFramework.Interface;
using System.ServiceModel.Dispatcher;

namespace Weltetra.WSFramework.Svc.Wcf
{
    /// <summary>
    /// Class that provides the WcfCompositeErrorHandler of a dispatch runtime.
    /// </summary>
    [Component]
    public class WcfCompositeErrorHandlerProvider : IWcfCompositeErrorHandlerProvider
    {
        #region IWcfCompositeErrorHandlerProvider Members

        public IWcfCompositeErrorHandler GetCompositeErrorHandler(DispatchRuntime dispatchRuntime)
        {
            if (dispatchRuntime == null)
                throw new ArgumentNullException("dispatchRuntime");

            var channelDispatcher = dispatchRuntime.ChannelDispatcher;
            var errorHandler = TryGetCompositeErrorHandler(dispatchRuntime);
            if (errorHandler == null)
            {
                var errorHandlers = channelDispatcher.ErrorHandlers;
                // Creation is allowed only on an empty collection, since the composite handler has
                // to be the first one.
                if (errorHandlers.Count != 0)
                    throw new InvalidOperationException("IWcfCompositeErrorHandler must be registered as a first ErrorHandler");
                errorHandler = CreateCompositeErrorHandler(channelDispatcher);
            }

            return errorHandler;
        }

        public IWcfCompositeErrorHandler TryGetCompositeErrorHandler(DispatchRuntime dispatchRuntime)
        {
            if (dispatchRuntime == null)
                throw new ArgumentNullException("dispatchRuntime");

            var channelDispatcher = dispatchRuntime.ChannelDispatcher;
            // Returns the first match in registration order; null means none is registered.
            foreach (IErrorHandler errh in channelDispatcher.ErrorHandlers)
            {
                if (errh is IWcfCompositeErrorHandler)
                    return (IWcfCompositeErrorHandler)errh;
            }

            return null;
        }

        #endregion

        #region IService Members

        void IService.StartService()
        {
        }

        void IService.StopService()
        {
        }

        #endregion

        /// <summary>
        /// Overridable so a derived provider can supply its own composite handler type; this method
        /// does not itself add the handler to ErrorHandlers.
        /// </summary>
        protected virtual IWcfCompositeErrorHandler CreateCompositeErrorHandler(ChannelDispatcher channelDispatcher)
        {
            return new WcfCompositeErrorHandler(channelDispatcher);
        }
    }
}
