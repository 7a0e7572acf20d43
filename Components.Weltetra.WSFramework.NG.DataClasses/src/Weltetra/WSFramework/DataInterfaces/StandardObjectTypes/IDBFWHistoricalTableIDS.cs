using Weltetra.WSFramework.Interface;

namespace Weltetra.WSFramework.DataInterfaces.StandardObjectTypes
{
    /// <summary>
    /// Business interface of CMessageSeveritySST.
    /// </summary>
    public interface IDBFWHistoricalTableIDS
        : IDBFWHistoricalTableIDSPropertyInterface.IId
        , IDBFWHistoricalTableIDSPropertyInterface.ISid
        , IMetaInterface
    {
    }

    /// <summary>
    /// Entity form of IDBFWHistoricalTableIDS.
    /// </summary>
    public interface IDBFWHistoricalTableIDSEntity : IDBFWHistoricalTableIDS
    {
    }
}
