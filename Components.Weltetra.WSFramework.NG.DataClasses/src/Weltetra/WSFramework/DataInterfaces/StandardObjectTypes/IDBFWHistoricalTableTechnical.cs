using Weltetra.WSFramework.Interface;

namespace Weltetra.WSFramework.DataInterfaces.StandardObjectTypes
{
    /// <summary>
    /// Business interface of CMessageSeveritySST.
    /// </summary>
    public interface IDBFWHistoricalTableTechnical
        : IDBFWHistoricalTableTechnicalPropertyInterface.IValid
        , IDBFWHistoricalTableTechnicalPropertyInterface.IPosition
        , IMetaInterface
    {
    }

    /// <summary>
    /// Entity form of IDBFWHistoricalTableTechnical.
    /// </summary>
    public interface IDBFWHistoricalTableTechnicalEntity : IDBFWHistoricalTableTechnical
    {
    }
}
