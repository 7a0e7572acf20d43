/*
 * Converts an exception into a fault detail object and outputs the fault reason and code.
 */
using System;
using System.ServiceModel;

namespace Weltetra.WSFramework.Interface
{
    public interface IWcfFaultProvider
    {
        object ConvertExceptionToFaultDetail(Exception error, out FaultReason reason, out FaultCode code);
    }
}
