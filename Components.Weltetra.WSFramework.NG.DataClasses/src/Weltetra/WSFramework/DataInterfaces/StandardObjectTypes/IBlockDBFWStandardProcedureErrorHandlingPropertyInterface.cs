using Weltetra.WSFramework.Attributes;
using Weltetra.WSFramework.Interface;

namespace Weltetra.WSFramework.DataInterfaces.StandardObjectTypes
{
    /// <summary>
    /// Columns of the standard block BlockDBFWStandardProcedureErrorHandling, one interface per column.
    /// </summary>
    public static class IBlockDBFWStandardProcedureErrorHandlingPropertyInterface
    {
        public interface IError : IMetaInterface
        {
            [DBTechnicalColType(DBTechnicalColTypeEnum.Error)]
            int? Error { get; set; }
        }

        public interface IParams : IMetaInterface
        {
            [DBTechnicalColType(DBTechnicalColTypeEnum.Params)]
            string Params { get; set; }
        }

        public interface IDebug : IMetaInterface
        {
            [DBTechnicalColType(DBTechnicalColTypeEnum.Debug)]
            string Debug { get; set; }
        }
    }
}
