using Weltetra.WSFramework.Attributes;
using Weltetra.WSFramework.Interface;

namespace Components.Weltetra.WSFramework.NG.DataInterfaces.SST
{
    /// <summary>
    /// Columns of TTicketInfo, one interface per column.
    /// </summary>
    public static class ITTicketInfoPropertyInterface
    {
        public interface ISvTicket : IMetaInterface
        {
            [DbColumn("SV_TICKET")]
            [Persistent]
            string SvTicket { get; set; }
        }

        /// <summary>
        /// Marker of the ITTicketInfo helper.
        /// </summary>
        public interface ITTicketInfoHelper : IMetaInterface
        {
        }

        /// <summary>
        /// Marker of the ITTicketInfo entity helper.
        /// </summary>
        public interface ITTicketInfoEntityHelper : IMetaInterface
        {
        }
    }
}
