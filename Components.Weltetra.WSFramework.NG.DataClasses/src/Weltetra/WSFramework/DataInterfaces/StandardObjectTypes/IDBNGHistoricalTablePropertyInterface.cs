using Weltetra.WSFramework.Attributes;
using Weltetra.WSFramework.Interface;

namespace Weltetra.WSFramework.DataInterfaces.StandardObjectTypes
{
    /// <summary>
    /// Columns of the standard block DBNGHistoricalTable, one interface per column.
    /// </summary>
    public static class IDBNGHistoricalTablePropertyInterface
    {
        public interface IUid : IMetaInterface
        {
            [DBTechnicalColType(DBTechnicalColTypeEnum.Uid)]
            [DbColumn("UID")]
            string Uid { get; set; }
        }

        public interface IVersion : IMetaInterface
        {
            [DBTechnicalColType(DBTechnicalColTypeEnum.Uid)]
            string Version { get; set; }
        }

        public interface IDeleteFlag : IMetaInterface
        {
            [DBTechnicalColType(DBTechnicalColTypeEnum.DeleteFlag)]
            bool? DeleteFlag { get; set; }
        }

        /// <summary>
        /// Marker of the IDBNGHistoricalTable helper.
        /// </summary>
        public interface IDBNGHistoricalTableHelper : IMetaInterface
        {
        }

        /// <summary>
        /// Marker of the IDBNGHistoricalTable entity helper.
        /// </summary>
        public interface IDBNGHistoricalTableEntityHelper : IMetaInterface
        {
        }
    }
}
