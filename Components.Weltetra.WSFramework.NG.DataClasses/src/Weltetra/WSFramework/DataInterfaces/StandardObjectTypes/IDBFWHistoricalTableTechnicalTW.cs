using Weltetra.WSFramework.Interface;

namespace Weltetra.WSFramework.DataInterfaces.StandardObjectTypes
{
    /// <summary>
    /// Business interface of CMessageSeveritySST.
    /// </summary>
    public interface IDBFWHistoricalTableTechnicalTW
        : IDBFWHistoricalTableTechnicalTWPropertyInterface.ITwFrom
        , IDBFWHistoricalTableTechnicalTWPropertyInterface.ITwTo
        , IMetaInterface
    {
    }

    /// <summary>
    /// Entity form of IDBFWHistoricalTableTechnicalTW.
    /// </summary>
    public interface IDBFWHistoricalTableTechnicalTWEntity : IDBFWHistoricalTableTechnicalTW
    {
    }
}
