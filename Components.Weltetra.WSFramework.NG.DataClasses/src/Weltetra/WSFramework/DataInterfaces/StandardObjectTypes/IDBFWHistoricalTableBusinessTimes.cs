using Weltetra.WSFramework.Interface;

namespace Weltetra.WSFramework.DataInterfaces.StandardObjectTypes
{
    /// <summary>
    /// Business interface of CMessageSeveritySST.
    /// </summary>
    public interface IDBFWHistoricalTableBusinessTimes
        : IDBFWHistoricalTableBusinessTimesPropertyInterface.IThFrom
        , IDBFWHistoricalTableBusinessTimesPropertyInterface.IThTo
        , IMetaInterface
    {
    }

    /// <summary>
    /// Entity form of IDBFWHistoricalTableBusinessTimes.
    /// </summary>
    public interface IDBFWHistoricalTableBusinessTimesEntity : IDBFWHistoricalTableBusinessTimes
    {
    }
}
