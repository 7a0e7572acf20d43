/*
 * A WCF error handler that takes a fault provider and a flag that selects XML serialization.
 */
using System.ServiceModel.Dispatcher;

namespace Weltetra.WSFramework.Interface
{
    public interface IWcfFaultProvidingErrorHandler : IErrorHandler
    {
        IWcfFaultProvider FaultProvider { get; set; }

        bool UseXmlSerialization { get; set; }
    }
}
