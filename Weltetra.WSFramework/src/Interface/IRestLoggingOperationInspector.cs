namespace Weltetra.WSFramework.Interface
{
    /// <summary>
    /// Logs each REST operation call.
    /// </summary>
    public interface IRestLoggingOperationInspector : IRestOperationInspector
    {
    }
}
