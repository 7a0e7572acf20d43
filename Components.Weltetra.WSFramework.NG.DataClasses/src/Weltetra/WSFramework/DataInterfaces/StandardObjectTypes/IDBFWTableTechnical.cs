using Weltetra.WSFramework.Interface;

namespace Weltetra.WSFramework.DataInterfaces.StandardObjectTypes
{
    /// <summary>
    /// Business interface of CMessageSeveritySST.
    /// </summary>
    public interface IDBFWTableTechnical
        : IDBFWTableTechnicalPropertyInterface.ITid
        , IDBFWTableTechnicalPropertyInterface.ITwrite
        , IMetaInterface
    {
    }

    /// <summary>
    /// Entity form of IDBFWTableTechnical.
    /// </summary>
    public interface IDBFWTableTechnicalEntity : IDBFWTableTechnical
    {
    }
}
