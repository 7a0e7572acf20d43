using System;
using Weltetra.WSFramework.Attributes;
using Weltetra.WSFramework.Interface;

namespace Weltetra.WSFramework.DataInterfaces.StandardObjectTypes
{
    /// <summary>
    /// Columns of the standard block DBNGEnumAppLayer, one interface per column.
    /// </summary>
    public static class IDBNGEnumAppLayerPropertyInterface
    {
        public interface ISvRequestId : IMetaInterface
        {
            [DbColumn("SV_REQUEST_ID")]
            string SvRequestId { get; set; }
        }

        public interface INlSelectMode : IMetaInterface
        {
            [DbColumn("NL_SELECT_MODE")]
            int? NlSelectMode { get; set; }
        }

        public interface IDtHistorical : IMetaInterface
        {
            [DbColumn("DT_HISTORICAL")]
            DateTime? DtHistorical { get; set; }
        }

        /// <summary>
        /// Marker of the IDBNGEnumAppLayer helper.
        /// </summary>
        public interface IDBNGEnumAppLayerHelper : IMetaInterface
        {
        }

        /// <summary>
        /// Marker of the IDBNGEnumAppLayer entity helper.
        /// </summary>
        public interface IDBNGEnumAppLayerEntityHelper : IMetaInterface
        {
        }
    }
}
