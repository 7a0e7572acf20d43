using Weltetra.WSFramework.Interface;

namespace Components.Weltetra.WSFramework.NG.DataInterfaces.SST
{
    /// <summary>
    /// Business interface of TDirectInsertClobSST.
    /// </summary>
    public interface ITDirectInsertClob : IMetaInterface
    {
    }
}
