using Weltetra.WSFramework.Interface;

namespace Components.Weltetra.WSFramework.NG.DataInterfaces.SST
{
    /// <summary>
    /// Business interface of TransEnvInSST.
    /// </summary>
    public interface ITransEnvIn : IMetaInterface
    {
    }
}
