using Weltetra.WSFramework.Interface;

namespace Weltetra.WSFramework.DataInterfaces.StandardObjectTypes
{
    /// <summary>
    /// Columns of the standard block DBFWHistoricalTableIDS, one interface per column.
    /// </summary>
    public static class IDBFWHistoricalTableIDSPropertyInterface
    {
        public interface IId : IMetaInterface
        {
            int? Id { get; set; }
        }

        public interface ISid : IMetaInterface
        {
            long? Sid { get; set; }
        }

        /// <summary>
        /// Marker of the IDBFWHistoricalTableIDS helper.
        /// </summary>
        public interface IDBFWHistoricalTableIDSHelper : IMetaInterface
        {
        }

        /// <summary>
        /// Marker of the IDBFWHistoricalTableIDS entity helper.
        /// </summary>
        public interface IDBFWHistoricalTableIDSEntityHelper : IMetaInterface
        {
        }
    }
}
