using Weltetra.WSFramework.Interface;

namespace Components.Weltetra.WSFramework.NG.DataInterfaces.SST
{
    /// <summary>
    /// Business interface of TInitSST.
    /// </summary>
    public interface ITInit : IMetaInterface
    {
    }
}
