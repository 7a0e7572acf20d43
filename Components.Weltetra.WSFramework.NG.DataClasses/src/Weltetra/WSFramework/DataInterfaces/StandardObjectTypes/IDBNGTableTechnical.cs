using Weltetra.WSFramework.Interface;

namespace Weltetra.WSFramework.DataInterfaces.StandardObjectTypes
{
    /// <summary>
    /// Business interface of CMessageSeveritySST.
    /// </summary>
    public interface IDBNGTableTechnical
        : IDBNGTableTechnicalPropertyInterface.ITwCreate
        , IDBNGTableTechnicalPropertyInterface.ITwLastModify
        , IMetaInterface
    {
    }

    /// <summary>
    /// Entity form of IDBNGTableTechnical.
    /// </summary>
    public interface IDBNGTableTechnicalEntity : IDBNGTableTechnical
    {
    }
}
