using Weltetra.WSFramework.Interface;

namespace Components.Weltetra.WSFramework.NG.DataInterfaces.SST
{
    /// <summary>
    /// Business interface of TGetBlobSST.
    /// </summary>
    public interface ITGetBlob : ITGetBlobPropertyInterface.IBlData, IMetaInterface
    {
    }
}
