using Weltetra.WSFramework.Attributes;
using Weltetra.WSFramework.Interface;

namespace Components.Weltetra.WSFramework.NG.DataInterfaces.SST
{
    /// <summary>
    /// Columns of TSynchPoint, one interface per column.
    /// </summary>
    public static class ITSynchPointPropertyInterface
    {
        public interface ISvName : IMetaInterface
        {
            [DbColumn("SV_NAME")]
            [Persistent]
            string SvName { get; set; }
        }

        public interface ISvOwner : IMetaInterface
        {
            [DbColumn("SV_OWNER")]
            [Persistent]
            string SvOwner { get; set; }
        }

        public interface INjCounter : IMetaInterface
        {
            [DbColumn("NJ_COUNTER")]
            [Persistent]
            long? NjCounter { get; set; }
        }

        /// <summary>
        /// Marker of the ITSynchPoint helper.
        /// </summary>
        public interface ITSynchPointHelper : IMetaInterface
        {
        }

        /// <summary>
        /// Marker of the ITSynchPoint entity helper.
        /// </summary>
        public interface ITSynchPointEntityHelper : IMetaInterface
        {
        }
    }
}
