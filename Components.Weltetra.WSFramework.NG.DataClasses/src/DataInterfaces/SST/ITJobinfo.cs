using Weltetra.WSFramework.Interface;

namespace Components.Weltetra.WSFramework.NG.DataInterfaces.SST
{
    /// <summary>
    /// Business interface of TJobinfoSST.
    /// </summary>
    public interface ITJobinfo : IMetaInterface
    {
    }
}
