using Weltetra.WSFramework.Interface;

namespace Weltetra.WSFramework.DataInterfaces.StandardObjectTypes
{
    /// <summary>
    /// Business interface of CMessageSeveritySST.
    /// </summary>
    public interface IDBNGEnumAppLayer
        : IDBNGEnumAppLayerPropertyInterface.ISvRequestId
        , IDBNGEnumAppLayerPropertyInterface.INlSelectMode
        , IDBNGEnumAppLayerPropertyInterface.IDtHistorical
        , IMetaInterface
    {
    }

    /// <summary>
    /// Entity form of IDBNGEnumAppLayer.
    /// </summary>
    public interface IDBNGEnumAppLayerEntity : IDBNGEnumAppLayer
    {
    }
}
