using Weltetra.WSFramework.Interface;

namespace Components.Weltetra.WSFramework.NG.DataInterfaces.SST
{
    /// <summary>
    /// Business interface of TokenSST.
    /// </summary>
    public interface IToken : IMetaInterface
    {
    }
}
