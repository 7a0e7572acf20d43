using Weltetra.WSFramework.Attributes;
using Weltetra.WSFramework.Interface;

namespace Weltetra.WSFramework.DataInterfaces.StandardObjectTypes
{
    /// <summary>
    /// Columns of the standard block DBFWHistoricalTableIID, one interface per column.
    /// </summary>
    public static class IDBFWHistoricalTableIIDPropertyInterface
    {
        public interface IIid : IMetaInterface
        {
            [DBTechnicalColType(DBTechnicalColTypeEnum.Iid)]
            [DbColumn("IID")]
            long? Iid { get; set; }
        }

        /// <summary>
        /// Marker of the IDBFWHistoricalTableIID helper.
        /// </summary>
        public interface IDBFWHistoricalTableIIDHelper : IMetaInterface
        {
        }

        /// <summary>
        /// Marker of the IDBFWHistoricalTableIID entity helper.
        /// </summary>
        public interface IDBFWHistoricalTableIIDEntityHelper : IMetaInterface
        {
        }
    }
}
