using Weltetra.WSFramework.Attributes;
using Weltetra.WSFramework.Interface;

namespace Components.Weltetra.WSFramework.NG.DataInterfaces.SST
{
    /// <summary>
    /// Columns of Ticket, one interface per column.
    /// </summary>
    public static class ITicketPropertyInterface
    {
        public interface ISvTicket : IMetaInterface
        {
            [DbColumn("SV_TICKET")]
            [Persistent]
            string SvTicket { get; set; }
        }

        /// <summary>
        /// Marker of the ITicket helper.
        /// </summary>
        public interface ITicketHelper : IMetaInterface
        {
        }

        /// <summary>
        /// Marker of the ITicket entity helper.
        /// </summary>
        public interface ITicketEntityHelper : IMetaInterface
        {
        }
    }
}
