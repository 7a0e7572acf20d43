using Weltetra.WSFramework.Interface;

namespace Components.Weltetra.WSFramework.NG.DataInterfaces.SST
{
    /// <summary>
    /// Business interface of TLockParamsSST.
    /// </summary>
    public interface ITLockParams : IMetaInterface
    {
    }
}
