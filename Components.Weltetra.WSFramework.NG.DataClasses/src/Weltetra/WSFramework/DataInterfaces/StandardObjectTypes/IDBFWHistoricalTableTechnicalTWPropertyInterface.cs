using System;
using Weltetra.WSFramework.Attributes;
using Weltetra.WSFramework.Interface;

namespace Weltetra.WSFramework.DataInterfaces.StandardObjectTypes
{
    /// <summary>
    /// Columns of the standard block DBFWHistoricalTableTechnicalTW, one interface per column.
    /// </summary>
    public static class IDBFWHistoricalTableTechnicalTWPropertyInterface
    {
        public interface ITwFrom : IMetaInterface
        {
            [DBTechnicalColType(DBTechnicalColTypeEnum.TwFrom)]
            [DbColumn("TW_FROM")]
            DateTime? TwFrom { get; set; }
        }

        public interface ITwTo : IMetaInterface
        {
            [DBTechnicalColType(DBTechnicalColTypeEnum.TwTo)]
            [DbColumn("TW_TO")]
            DateTime? TwTo { get; set; }
        }

        /// <summary>
        /// Marker of the IDBFWHistoricalTableTechnicalTW helper.
        /// </summary>
        public interface IDBFWHistoricalTableTechnicalTWHelper : IMetaInterface
        {
        }

        /// <summary>
        /// Marker of the IDBFWHistoricalTableTechnicalTW entity helper.
        /// </summary>
        public interface IDBFWHistoricalTableTechnicalTWEntityHelper : IMetaInterface
        {
        }
    }
}
