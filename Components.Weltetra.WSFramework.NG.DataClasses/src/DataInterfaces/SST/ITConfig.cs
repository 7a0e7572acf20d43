using Weltetra.WSFramework.Interface;

namespace Components.Weltetra.WSFramework.NG.DataInterfaces.SST
{
    /// <summary>
    /// Business interface of TConfigSST.
    /// </summary>
    public interface ITConfig : IMetaInterface
    {
    }
}
