using Weltetra.WSFramework.Interface;

namespace Components.Weltetra.WSFramework.NG.DataInterfaces.SST
{
    /// <summary>
    /// Business interface of TlProcCallSST.
    /// </summary>
    public interface ITlProcCall : IMetaInterface
    {
    }
}
