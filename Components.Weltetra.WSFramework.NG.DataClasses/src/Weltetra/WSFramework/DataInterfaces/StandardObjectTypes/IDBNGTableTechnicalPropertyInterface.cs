using System;
using Weltetra.WSFramework.Attributes;
using Weltetra.WSFramework.Interface;

namespace Weltetra.WSFramework.DataInterfaces.StandardObjectTypes
{
    /// <summary>
    /// Columns of the standard block DBNGTableTechnical, one interface per column.
    /// </summary>
    public static class IDBNGTableTechnicalPropertyInterface
    {
        public interface ITwCreate : IMetaInterface
        {
            [DBTechnicalColType(DBTechnicalColTypeEnum.TwCreate)]
            [DbColumn("TW_CREATE")]
            DateTime? TwCreate { get; set; }
        }

        public interface ITwLastModify : IMetaInterface
        {
            [DBTechnicalColType(DBTechnicalColTypeEnum.TwLastModify)]
            [DbColumn("TW_LAST_MODIFY")]
            DateTime? TwLastModify { get; set; }
        }

        /// <summary>
        /// Marker of the IDBNGTableTechnical helper.
        /// </summary>
        public interface IDBNGTableTechnicalHelper : IMetaInterface
        {
        }

        /// <summary>
        /// Marker of the IDBNGTableTechnical entity helper.
        /// </summary>
        public interface IDBNGTableTechnicalEntityHelper : IMetaInterface
        {
        }
    }
}
