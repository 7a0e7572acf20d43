/*
 * An operation inspector whose trace text comes from a settable info provider.
 */
namespace Weltetra.WSFramework.Interface
{
    public interface IWcfTracingOperationInspector : IWcfOperationInspector
    {
        IWcfOperationTracingInfoProvider InfoProvider { get; set; }
    }
}
