namespace Weltetra.WSFramework.Interface
{
    /// <summary>
    /// Runs each WCF operation inside a framework transaction envelope.
    /// </summary>
    public interface IWcfWsTransactionEnvelopeProvider : IWcfOperationInspector
    {
    }
}
