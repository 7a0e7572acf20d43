/*
 * Holds a priority collection of WCF error handlers that act together as one.
 */
using System.ServiceModel.Dispatcher;

namespace Weltetra.WSFramework.Interface
{
    public interface IWcfCompositeErrorHandler
    {
        Weltetra.WSFramework.Svc.ItemPriorityCollection<IErrorHandler> ErrorHandlers { get; }
    }
}
