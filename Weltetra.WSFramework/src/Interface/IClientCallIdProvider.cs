/*
 * A service that exposes a client call identifier as a read-only string.
 */
using Weltetra.Component.Interfaces;

namespace Weltetra.WSFramework.Interface
{
    /// <summary>
    /// Callid.
    /// </summary>
    public interface IClientCallIdProvider : IService
    {
        string ClientCallId { get; }
    }
}
