using Weltetra.WSFramework.Attributes;
using Weltetra.WSFramework.Interface;

namespace Components.Weltetra.WSFramework.NG.DataInterfaces.SST
{
    /// <summary>
    /// Columns of CTidState, one interface per column.
    /// </summary>
    public static class ICTidStatePropertyInterface
    {
        public interface INlTidStateId : IMetaInterface
        {
            [DbColumn("NL_TID_STATE_ID")]
            [Persistent]
            [Precision(38)]
            int? NlTidStateId { get; set; }
        }

        /// <summary>
        /// Marker of the ICTidState entity helper.
        /// </summary>
        public interface ICTidStateEntityHelper : IMetaInterface
        {
        }

        public interface INjTidStateSid : IMetaInterface
        {
            [DbColumn("NJ_TID_STATE_SID")]
            [Persistent]
            [Precision(38)]
            long? NjTidStateSid { get; set; }
        }

        /// <summary>
        /// Marker of the ICTidState helper.
        /// </summary>
        public interface ICTidStateHelper : IMetaInterface
        {
        }
    }
}
