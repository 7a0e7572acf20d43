using Weltetra.WSFramework.Interface;

namespace Components.Weltetra.WSFramework.NG.DataInterfaces.SST
{
    /// <summary>
    /// Business interface of TransEnvGetInSST.
    /// </summary>
    public interface ITransEnvGetIn : IMetaInterface
    {
    }
}
