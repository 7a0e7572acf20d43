using Weltetra.WSFramework.Interface;

namespace Weltetra.WSFramework.DataInterfaces.StandardObjectTypes
{
    /// <summary>
    /// Business interface of CMessageSeveritySST.
    /// </summary>
    public interface IDBFWHistoricalTableIID : IDBFWHistoricalTableIIDPropertyInterface.IIid, IMetaInterface
    {
    }

    /// <summary>
    /// Entity form of IDBFWHistoricalTableIID.
    /// </summary>
    public interface IDBFWHistoricalTableIIDEntity : IDBFWHistoricalTableIID
    {
    }
}
