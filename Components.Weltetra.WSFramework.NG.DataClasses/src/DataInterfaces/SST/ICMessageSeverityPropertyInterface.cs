using Weltetra.WSFramework.Attributes;
using Weltetra.WSFramework.Interface;

namespace Components.Weltetra.WSFramework.NG.DataInterfaces.SST
{
    /// <summary>
    /// Columns of CMessageSeverity, one interface per column.
    /// </summary>
    public static class ICMessageSeverityPropertyInterface
    {
        public interface INlTidStateId : IMetaInterface
        {
            [DbColumn("NL_TID_STATE_ID")]
            [Persistent]
            int? NlTidStateId { get; set; }
        }

        /// <summary>
        /// Marker of the ICMessageSeverity helper.
        /// </summary>
        public interface ICMessageSeverityHelper : IMetaInterface
        {
        }

        /// <summary>
        /// Marker of the ICMessageSeverity entity helper.
        /// </summary>
        public interface ICMessageSeverityEntityHelper : IMetaInterface
        {
        }

        public interface INjTidStateSid : IMetaInterface
        {
            [DbColumn("NJ_TID_STATE_SID")]
            [Persistent]
            long? NjTidStateSid { get; set; }
        }
    }
}
