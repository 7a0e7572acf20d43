using System;
using Weltetra.WSFramework.Attributes;
using Weltetra.WSFramework.Interface;

namespace Weltetra.WSFramework.DataInterfaces.StandardObjectTypes
{
    /// <summary>
    /// Columns of the standard block DBNGHistoricalTableTechnical, one interface per column.
    /// </summary>
    public static class IDBNGHistoricalTableTechnicalPropertyInterface
    {
        public interface ISnum : IMetaInterface
        {
            [DBTechnicalColType(DBTechnicalColTypeEnum.Snum)]
            [DbColumn("SNUM")]
            int? Snum { get; set; }
        }

        public interface ISpos : IMetaInterface
        {
            [DBTechnicalColType(DBTechnicalColTypeEnum.Spos)]
            [DbColumn("SPOS")]
            int? Spos { get; set; }
        }

        public interface ITwEnd : IMetaInterface
        {
            [DBTechnicalColType(DBTechnicalColTypeEnum.TwEnd)]
            [DbColumn("TW_END")]
            DateTime? TwEnd { get; set; }
        }

        public interface IThBegin : IMetaInterface
        {
            [DBTechnicalColType(DBTechnicalColTypeEnum.ThBegin)]
            [DbColumn("TH_BEGIN")]
            DateTime? ThBegin { get; set; }
        }

        public interface IThFromLast : IMetaInterface
        {
            [DBTechnicalColType(DBTechnicalColTypeEnum.ThFromLast)]
            [DbColumn("TH_FROM_LAST")]
            DateTime? ThFromLast { get; set; }
        }

        public interface IThEnd : IMetaInterface
        {
            [DBTechnicalColType(DBTechnicalColTypeEnum.ThEnd)]
            [DbColumn("TH_END")]
            DateTime? ThEnd { get; set; }
        }

        /// <summary>
        /// Marker of the IDBNGHistoricalTableTechnical helper.
        /// </summary>
        public interface IDBNGHistoricalTableTechnicalHelper : IMetaInterface
        {
        }

        /// <summary>
        /// Marker of the IDBNGHistoricalTableTechnical entity helper.
        /// </summary>
        public interface IDBNGHistoricalTableTechnicalEntityHelper : IMetaInterface
        {
        }
    }
}
