using System;

namespace Weltetra.WSFramework.Interface
{
    /// <summary>
    /// Provides fault class
    /// </summary>
    public interface IRestFaultProvider
    {
        /// <summary>
        /// Gets fault class
        /// </summary>
        /// <param name="ex">Exception</param>
        /// <param name="httpStatusCode">Status code</param>
        /// <returns>Provided fault</returns>
        IRestFault ProvideFault(Exception ex, out int httpStatusCode);
    }
}
