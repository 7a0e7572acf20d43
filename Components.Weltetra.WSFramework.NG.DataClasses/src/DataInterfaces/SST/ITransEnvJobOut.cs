using Weltetra.WSFramework.Interface;

namespace Components.Weltetra.WSFramework.NG.DataInterfaces.SST
{
    /// <summary>
    /// Business interface of TransEnvJobOutSST.
    /// </summary>
    public interface ITransEnvJobOut : IMetaInterface
    {
    }
}
