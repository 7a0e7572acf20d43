namespace Weltetra.WSFramework.Interface
{
    /// <summary>
    /// Starts the call id (logical operation) of a WCF operation.
    /// </summary>
    public interface IWcfCallIdGeneratorOperationInspector : IWcfOperationInspector
    {
    }
}
