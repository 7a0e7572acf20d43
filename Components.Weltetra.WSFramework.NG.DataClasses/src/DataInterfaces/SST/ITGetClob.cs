using Weltetra.WSFramework.Interface;

namespace Components.Weltetra.WSFramework.NG.DataInterfaces.SST
{
    /// <summary>
    /// Business interface of TGetClobSST.
    /// </summary>
    public interface ITGetClob : ITGetClobPropertyInterface.IClData, IMetaInterface
    {
    }
}
