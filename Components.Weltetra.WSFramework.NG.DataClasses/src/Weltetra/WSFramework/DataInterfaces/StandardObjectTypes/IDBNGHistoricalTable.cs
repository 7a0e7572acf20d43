using Weltetra.WSFramework.Interface;

namespace Weltetra.WSFramework.DataInterfaces.StandardObjectTypes
{
    /// <summary>
    /// Business interface of CMessageSeveritySST.
    /// </summary>
    public interface IDBNGHistoricalTable
        : IDBNGHistoricalTablePropertyInterface.IUid
        , IDBNGHistoricalTablePropertyInterface.IVersion
        , IDBNGHistoricalTablePropertyInterface.IDeleteFlag
        , IMetaInterface
    {
    }

    /// <summary>
    /// Entity form of IDBNGHistoricalTable.
    /// </summary>
    public interface IDBNGHistoricalTableEntity : IDBNGHistoricalTable
    {
    }
}
