using System;
using Weltetra.WSFramework.Attributes;
using Weltetra.WSFramework.Interface;

namespace Components.Weltetra.WSFramework.NG.DataInterfaces.StandardObjectTypes
{
    /// <summary>
    /// Columns of the standard block BlockDBNGStandardProcedureTimeSearchAttributes, one interface per column.
    /// </summary>
    public static class IBlockDBNGStandardProcedureTimeSearchAttributesPropertyInterface
    {
        public interface IThWhen : IMetaInterface
        {
            [DBTechnicalColType(DBTechnicalColTypeEnum.ThWhen)]
            DateTime? ThWhen { get; set; }
        }

        public interface ITwWhen : IMetaInterface
        {
            [DBTechnicalColType(DBTechnicalColTypeEnum.TwWhen)]
            DateTime? TwWhen { get; set; }
        }
    }
}
