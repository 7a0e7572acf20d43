using Weltetra.WSFramework.Interface;

namespace Weltetra.WSFramework.DataInterfaces.StandardObjectTypes
{
    /// <summary>
    /// Business interface of CMessageSeveritySST.
    /// </summary>
    public interface IDBNGHistoricalTableTechnical
        : IDBNGHistoricalTableTechnicalPropertyInterface.ISnum
        , IDBNGHistoricalTableTechnicalPropertyInterface.ISpos
        , IDBNGHistoricalTableTechnicalPropertyInterface.ITwEnd
        , IDBNGHistoricalTableTechnicalPropertyInterface.IThBegin
        , IDBNGHistoricalTableTechnicalPropertyInterface.IThFromLast
        , IDBNGHistoricalTableTechnicalPropertyInterface.IThEnd
        , IMetaInterface
    {
    }

    /// <summary>
    /// Entity form of IDBNGHistoricalTableTechnical.
    /// </summary>
    public interface IDBNGHistoricalTableTechnicalEntity : IDBNGHistoricalTableTechnical
    {
    }
}
