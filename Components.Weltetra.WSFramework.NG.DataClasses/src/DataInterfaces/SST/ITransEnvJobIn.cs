using Weltetra.WSFramework.Interface;

namespace Components.Weltetra.WSFramework.NG.DataInterfaces.SST
{
    /// <summary>
    /// Business interface of TransEnvJobInSST.
    /// </summary>
    public interface ITransEnvJobIn : IMetaInterface
    {
    }
}
