namespace Weltetra.WSFramework.Interface
{
    /// <summary>
    /// Checks the security claim of a REST operation before it runs.
    /// </summary>
    public interface IRestOperationAuthorizationOperationInspector : IRestOperationInspector
    {
    }
}
