using System;
using Weltetra.WSFramework.Attributes;
using Weltetra.WSFramework.Interface;

namespace Weltetra.WSFramework.DataInterfaces.StandardObjectTypes
{
    /// <summary>
    /// Columns of the standard block BlockDBFWHistoricalTableBusinessTimes, one interface per column.
    /// </summary>
    public static class IBlockDBFWHistoricalTableBusinessTimesPropertyInterface
    {
        public interface IThFrom : IMetaInterface
        {
            [DBTechnicalColType(DBTechnicalColTypeEnum.ThFrom)]
            DateTime? ThFrom { get; set; }
        }

        public interface IThTo : IMetaInterface
        {
            [DBTechnicalColType(DBTechnicalColTypeEnum.ThTo)]
            DateTime? ThTo { get; set; }
        }
    }
}
