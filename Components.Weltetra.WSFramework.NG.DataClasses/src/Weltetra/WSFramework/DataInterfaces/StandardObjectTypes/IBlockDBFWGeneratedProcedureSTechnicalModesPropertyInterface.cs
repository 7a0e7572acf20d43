using Weltetra.WSFramework.Attributes;
using Weltetra.WSFramework.Interface;

namespace Weltetra.WSFramework.DataInterfaces.StandardObjectTypes
{
    /// <summary>
    /// Columns of the standard block BlockDBFWGeneratedProcedureSTechnicalModes, one interface per column.
    /// </summary>
    public static class IBlockDBFWGeneratedProcedureSTechnicalModesPropertyInterface
    {
        public interface IFlagsS : IMetaInterface
        {
            [DBTechnicalColType(DBTechnicalColTypeEnum.FlagsS)]
            string FlagsS { get; set; }
        }

        public interface IHistorical : IMetaInterface
        {
            [DBTechnicalColType(DBTechnicalColTypeEnum.Historical)]
            int? Historical { get; set; }
        }

        public interface IPlacelock : IMetaInterface
        {
            [DBTechnicalColType(DBTechnicalColTypeEnum.Placelock)]
            int? Placelock { get; set; }
        }
    }
}
