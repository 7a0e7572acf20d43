using Weltetra.WSFramework.Interface;

namespace Components.Weltetra.WSFramework.NG.DataInterfaces.SST
{
    /// <summary>
    /// Business interface of TicketSST.
    /// </summary>
    public interface ITicket : ITicketPropertyInterface.ISvTicket, IMetaInterface
    {
    }

    /// <summary>
    /// Entity form of ITicket.
    /// </summary>
    public interface ITicketEntity : ITicket
    {
    }
}
