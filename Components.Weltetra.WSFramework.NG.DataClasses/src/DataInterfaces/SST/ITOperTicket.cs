using Weltetra.WSFramework.Interface;

namespace Components.Weltetra.WSFramework.NG.DataInterfaces.SST
{
    /// <summary>
    /// Business interface of TOperTicketSST.
    /// </summary>
    public interface ITOperTicket : IMetaInterface
    {
    }
}
