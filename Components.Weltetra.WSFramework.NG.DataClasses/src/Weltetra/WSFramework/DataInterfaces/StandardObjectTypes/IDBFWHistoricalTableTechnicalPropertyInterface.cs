using Weltetra.WSFramework.Attributes;
using Weltetra.WSFramework.Interface;

namespace Weltetra.WSFramework.DataInterfaces.StandardObjectTypes
{
    /// <summary>
    /// Columns of the standard block DBFWHistoricalTableTechnical, one interface per column.
    /// </summary>
    public static class IDBFWHistoricalTableTechnicalPropertyInterface
    {
        public interface IValid : IMetaInterface
        {
            [DBTechnicalColType(DBTechnicalColTypeEnum.Valid)]
            [DbColumn("VALID")]
            bool? Valid { get; set; }
        }

        public interface IPosition : IMetaInterface
        {
            [DBTechnicalColType(DBTechnicalColTypeEnum.Position)]
            [DbColumn("POSITION")]
            int? Position { get; set; }
        }

        /// <summary>
        /// Marker of the IDBFWHistoricalTableTechnical helper.
        /// </summary>
        public interface IDBFWHistoricalTableTechnicalHelper : IMetaInterface
        {
        }

        /// <summary>
        /// Marker of the IDBFWHistoricalTableTechnical entity helper.
        /// </summary>
        public interface IDBFWHistoricalTableTechnicalEntityHelper : IMetaInterface
        {
        }
    }
}
