using Weltetra.WSFramework.Attributes;
using Weltetra.WSFramework.Interface;

namespace Weltetra.WSFramework.DataInterfaces.StandardObjectTypes
{
    /// <summary>
    /// Columns of the standard block BlockDBFWGeneratedProcedureMTechnicalModes, one interface per column.
    /// </summary>
    public static class IBlockDBFWGeneratedProcedureMTechnicalModesPropertyInterface
    {
        public interface IOper : IMetaInterface
        {
            [DBTechnicalColType(DBTechnicalColTypeEnum.Oper)]
            char? Oper { get; set; }
        }

        public interface IFlagsM : IMetaInterface
        {
            [DBTechnicalColType(DBTechnicalColTypeEnum.FlagsM)]
            string FlagsM { get; set; }
        }
    }
}
