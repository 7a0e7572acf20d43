using Weltetra.WSFramework.Attributes;
using Weltetra.WSFramework.Interface;

namespace Components.Weltetra.WSFramework.NG.DataInterfaces.StandardObjectTypes
{
    /// <summary>
    /// Columns of the standard block BlockDBNGStandardProcedureTIDAttributes, one interface per column.
    /// </summary>
    public static class IBlockDBNGStandardProcedureTIDAttributesPropertyInterface
    {
        public interface ISvCallid : IMetaInterface
        {
            [DBTechnicalColType(DBTechnicalColTypeEnum.SvCallid)]
            [Size(255)]
            string SvCallid { get; set; }
        }

        public interface ITid : IMetaInterface
        {
            [DBTechnicalColType(DBTechnicalColTypeEnum.Tid)]
            [Precision(38)]
            long? Tid { get; set; }
        }
    }
}
