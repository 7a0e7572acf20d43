using System;
using Weltetra.WSFramework.Attributes;
using Weltetra.WSFramework.Interface;

namespace Weltetra.WSFramework.DataInterfaces.StandardObjectTypes
{
    /// <summary>
    /// Columns of the standard block DBFWTableTechnical, one interface per column.
    /// </summary>
    public static class IDBFWTableTechnicalPropertyInterface
    {
        public interface ITid : IMetaInterface
        {
            [DBTechnicalColType(DBTechnicalColTypeEnum.Tid)]
            [DbColumn("TID")]
            long? Tid { get; set; }
        }

        public interface ITwrite : IMetaInterface
        {
            [DBTechnicalColType(DBTechnicalColTypeEnum.Twrite)]
            [DbColumn("TWRITE")]
            DateTime? Twrite { get; set; }
        }

        /// <summary>
        /// Marker of the IDBFWTableTechnical helper.
        /// </summary>
        public interface IDBFWTableTechnicalHelper : IMetaInterface
        {
        }

        /// <summary>
        /// Marker of the IDBFWTableTechnical entity helper.
        /// </summary>
        public interface IDBFWTableTechnicalEntityHelper : IMetaInterface
        {
        }
    }
}
