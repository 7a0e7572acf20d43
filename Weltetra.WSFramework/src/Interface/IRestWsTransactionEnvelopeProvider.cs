namespace Weltetra.WSFramework.Interface
{
    /// <summary>
    /// Runs each REST operation inside a framework transaction envelope.
    /// </summary>
    public interface IRestWsTransactionEnvelopeProvider : IRestOperationInspector
    {
    }
}
