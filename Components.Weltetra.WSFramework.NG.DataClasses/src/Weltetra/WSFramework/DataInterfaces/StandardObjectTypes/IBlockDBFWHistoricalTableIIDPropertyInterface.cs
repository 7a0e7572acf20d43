using Weltetra.WSFramework.Attributes;
using Weltetra.WSFramework.Interface;

namespace Weltetra.WSFramework.DataInterfaces.StandardObjectTypes
{
    /// <summary>
    /// Columns of the standard block BlockDBFWHistoricalTableIID, one interface per column.
    /// </summary>
    public static class IBlockDBFWHistoricalTableIIDPropertyInterface
    {
        public interface IIid : IMetaInterface
        {
            [DBTechnicalColType(DBTechnicalColTypeEnum.Iid)]
            long? Iid { get; set; }
        }
    }
}
