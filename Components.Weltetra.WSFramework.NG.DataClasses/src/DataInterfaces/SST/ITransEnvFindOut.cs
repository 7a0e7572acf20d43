using Weltetra.WSFramework.Interface;

namespace Components.Weltetra.WSFramework.NG.DataInterfaces.SST
{
    /// <summary>
    /// Business interface of TransEnvFindOutSST.
    /// </summary>
    public interface ITransEnvFindOut : IMetaInterface
    {
    }
}
