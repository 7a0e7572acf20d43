using Weltetra.WSFramework.Interface;

namespace Components.Weltetra.WSFramework.NG.DataInterfaces.SST
{
    /// <summary>
    /// Business interface of TTicketInfoSST.
    /// </summary>
    public interface ITtTransaction
        : ITtTransactionPropertyInterface.ISvCallid
        , ITtTransactionPropertyInterface.INjTidId
        , ITtTransactionPropertyInterface.INlOperId
        , ITtTransactionPropertyInterface.INlPrincipalId
        , ITtTransactionPropertyInterface.INlTidStateId
        , ITtTransactionPropertyInterface.ITsCreated
        , ITtTransactionPropertyInterface.ITsUsed
        , ITtTransactionPropertyInterface.ITsCompleted
        , ITtTransactionPropertyInterface.ISvTicket
        , ITtTransactionPropertyInterface.IUvPrincipalName
        , ITtTransactionPropertyInterface.IUuModuleId
        , ITtTransactionPropertyInterface.IUvExternalPrincipal
        , IMetaInterface
    {
    }

    /// <summary>
    /// Entity form of ITtTransaction.
    /// </summary>
    public interface ITtTransactionEntity : ITtTransaction
    {
    }
}
