namespace Weltetra.WSFramework.Interface
{
    /// <summary>
    /// Logs each WCF operation call.
    /// </summary>
    public interface IWcfLoggingOperationInspector : IWcfOperationInspector
    {
    }
}
