namespace Weltetra.WSFramework.Interface
{
    /// <summary>
    /// Checks the security claim of a WCF operation before it runs.
    /// </summary>
    public interface IWcfOperationAuthorizationOperationInspector : IWcfOperationInspector
    {
    }
}
