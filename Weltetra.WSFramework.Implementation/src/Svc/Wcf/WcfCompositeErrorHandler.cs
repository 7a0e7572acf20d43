/*
 * Combines several WCF error handlers into one handler that attaches itself to a ChannelDispatcher
 * when it is constructed. HandleError calls every child handler and reports the error as handled
 * if any of them returns true. ProvideFault passes the same fault reference through each child in
 * index order. When a child throws, that exception replaces the error seen by later children, and
 * a throw from the last child replaces the fault with a generic FaultException message.
 */
namespace Weltetra.WSFramework.Svc.Wcf
{
    using System;
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using System.ServiceModel.Dispatcher;
    using Weltetra.Gems.Trace;
    using IErrorHandler = System.ServiceModel.Dispatcher.IErrorHandler;

    /// <summary> Merges the separate <see cref="IErrorHandler"/> as <see cref="ChannelDispatcher.ErrorHandlers"/>.
    /// </summary>
    /// <remarks> - all registers <see cref="IErrorHandler"/> will be called.
    /// * the error is handled when any of them returns true.
    /// </remarks>
    public class WcfCompositeErrorHandler : 
        IErrorHandler, Interface.IWcfCompositeErrorHandler
    {
        /// <summary>
        /// Failures of child handlers inside ProvideFault are written to this named trace source.
        /// </summary>
        private TraceSource mTraceSource = Tracer.GetSource("CompositeErrorHandler");

        /// <summary> Child error handlers. 
        /// </summary>
        private ItemPriorityCollection<IErrorHandler> mErrorHandlers =
            new ItemPriorityCollection<IErrorHandler>();
 
        /// <summary> Equeue of foreign <see cref="IErrorHandler"/>.
        /// </summary>
         public ItemPriorityCollection<IErrorHandler> ErrorHandlers
         {
             get 
             {
                 return this.mErrorHandlers;
             }
         }

        /// <summary>Initializes a new instance.</summary>
        /// <param name="channelDispatcher">Service channel dispatcher.</param>
        public WcfCompositeErrorHandler(ChannelDispatcher channelDispatcher)
        {
            // Constructing the instance is what registers it with the dispatcher, so a null
            // dispatcher throws NullReferenceException here.
            channelDispatcher.ErrorHandlers.Add(this);
        }

        #region IErrorHandler implementation

        ///<summary><see cref="IErrorHandler.HandleError"/></summary>
        bool IErrorHandler.HandleError(Exception error)
        {
            bool result = false;
            foreach(var item in mErrorHandlers)
            {
                // The non-short-circuit |= still calls every child after one returns true; with no
                // children the result stays false.
                result |= item.Item.HandleError(error);
            }
            return result;
        }

        ///<summary><see cref="IErrorHandler.ProvideFault"/></summary>
        void IErrorHandler.ProvideFault(Exception error, MessageVersion version, ref Message fault)
        {
            // This is the index of the last child, or -1 when the collection is empty, in which
            // case the loop below never runs and the fault is left untouched.
            int ind = mErrorHandlers.Count - 1;
            for(int i = 0;i < mErrorHandlers.Count;i++)
            {
                var handler = mErrorHandlers[i].Item;
                try
                {
                    // Each child receives the fault as modified by the children before it.
                    handler.ProvideFault(error, version, ref fault);
                }
                catch (Exception ex)
                {
                    Tracer.WriteError(mTraceSource, string.Format("IErrorHandler '{0}' has thrown an exception:\n{1}", handler.GetType().FullName, ex.ToString()));
                    Tracer.WriteError(mTraceSource, string.Format("IErrorHandler '{0}' has thrown an exception which has overwritten an original exception:\n{1}", handler.GetType().FullName, error.ToString()));
                    // Later children see the thrown exception instead of the original error; for
                    // example, with three children, a throw from child 1 means child 2 is given
                    // that exception.
                    error = ex;

                    // Only a throw from the last child replaces the fault; an earlier throw leaves
                    // the fault to the children that follow.
                    if(ind == i)
                    {
                        var faultException = new FaultException("Exception has been thrown by a last error handler: "+ex.Message);
                        // The replacement fault is built from the message version passed in and
                        // carries only the last child's exception message.
                        fault = Message.CreateMessage(version, faultException.CreateMessageFault(), null); 
                    }
                }
            }
        }
        #endregion IErrorHandler implementation
    } // Class WcfCompositeErrorHandler
} // Namespace Svc.Wcf
