using Weltetra.WSFramework.Interface;

namespace Components.Weltetra.WSFramework.NG.DataInterfaces.SST
{
    /// <summary>
    /// Business interface of TMsgSST.
    /// </summary>
    public interface ITMsg : IMetaInterface
    {
    }
}
