using Weltetra.WSFramework.Attributes;
using Weltetra.WSFramework.Interface;

namespace Weltetra.WSFramework.DataInterfaces.StandardObjectTypes
{
    /// <summary>
    /// Columns of the standard block DBFWStandardProcedureErrorHandling, one interface per column.
    /// </summary>
    public static class IDBFWStandardProcedureErrorHandlingPropertyInterface
    {
        public interface IError : IMetaInterface
        {
            [DBTechnicalColType(DBTechnicalColTypeEnum.Error)]
            [DbColumn("ERROR")]
            int? Error { get; set; }
        }

        public interface IParams : IMetaInterface
        {
            [DBTechnicalColType(DBTechnicalColTypeEnum.Params)]
            [DbColumn("PARAMS")]
            string Params { get; set; }
        }

        public interface IDebug : IMetaInterface
        {
            [DBTechnicalColType(DBTechnicalColTypeEnum.Debug)]
            [DbColumn("DEBUG")]
            string Debug { get; set; }
        }
    }
}
