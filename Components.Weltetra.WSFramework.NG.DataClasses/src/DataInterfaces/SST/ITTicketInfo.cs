using Weltetra.WSFramework.Interface;

namespace Components.Weltetra.WSFramework.NG.DataInterfaces.SST
{
    /// <summary>
    /// Business interface of TTicketInfoSST.
    /// </summary>
    public interface ITTicketInfo : ITTicketInfoPropertyInterface.ISvTicket, IMetaInterface
    {
    }

    /// <summary>
    /// Entity form of ITTicketInfo.
    /// </summary>
    public interface ITTicketInfoEntity : ITTicketInfo
    {
    }
}
