using System;
using Weltetra.WSFramework.Attributes;
using Weltetra.WSFramework.Interface;

namespace Weltetra.WSFramework.DataInterfaces.StandardObjectTypes
{
    /// <summary>
    /// Columns of the standard block DBFWHistoricalTableBusinessTimes, one interface per column.
    /// </summary>
    public static class IDBFWHistoricalTableBusinessTimesPropertyInterface
    {
        public interface IThFrom : IMetaInterface
        {
            [DBTechnicalColType(DBTechnicalColTypeEnum.ThFrom)]
            [DbColumn("TH_FROM")]
            DateTime? ThFrom { get; set; }
        }

        public interface IThTo : IMetaInterface
        {
            [DBTechnicalColType(DBTechnicalColTypeEnum.ThTo)]
            [DbColumn("TH_TO")]
            DateTime? ThTo { get; set; }
        }

        /// <summary>
        /// Marker of the IDBFWHistoricalTableBusinessTimes helper.
        /// </summary>
        public interface IDBFWHistoricalTableBusinessTimesHelper : IMetaInterface
        {
        }

        /// <summary>
        /// Marker of the IDBFWHistoricalTableBusinessTimes entity helper.
        /// </summary>
        public interface IDBFWHistoricalTableBusinessTimesEntityHelper : IMetaInterface
        {
        }
    }
}
