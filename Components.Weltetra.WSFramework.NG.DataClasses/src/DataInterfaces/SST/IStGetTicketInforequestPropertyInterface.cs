using Weltetra.WSFramework.Interface;

namespace Components.Weltetra.WSFramework.NG.DataInterfaces.SST
{
    /// <summary>
    /// Parameters of the stored procedure StGetTicketInfo, one interface per parameter.
    /// </summary>
    public static class IStGetTicketInforequestPropertyInterface
    {
        public interface ISvTicket : IMetaInterface
        {
            string SvTicket { get; set; }
        }
    }
}
