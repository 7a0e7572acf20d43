using Weltetra.WSFramework.Interface;

namespace Components.Weltetra.WSFramework.NG.DataInterfaces.SST
{
    /// <summary>
    /// Business interface of TCreateLobSST.
    /// </summary>
    public interface ITCreateLob
        : ITCreateLobPropertyInterface.ISvLobStorage
        , ITCreateLobPropertyInterface.IUvLobFilePath
        , ITCreateLobPropertyInterface.IUvContentType
        , ITCreateLobPropertyInterface.INjSize
        , ITCreateLobPropertyInterface.IUvLobRef
        , IMetaInterface
    {
    }
}
