using Weltetra.WSFramework.Interface;

namespace Components.Weltetra.WSFramework.NG.DataInterfaces.SST
{
    /// <summary>
    /// Business interface of TransEnvGetEnumsInSST.
    /// </summary>
    public interface ITransEnvGetEnumsIn : IMetaInterface
    {
    }
}
