using Weltetra.WSFramework.Attributes;
using Weltetra.WSFramework.Interface;

namespace Components.Weltetra.WSFramework.NG.DataInterfaces.SST
{
    /// <summary>
    /// Business interface of CTidStateSST.
    /// </summary>
    [Cached]
    public interface ICTidState
        : ICTidStatePropertyInterface.INlTidStateId
        , ICTidStatePropertyInterface.INjTidStateSid
        , IMetaInterface
    {
    }

    /// <summary>
    /// Entity form of ICTidState.
    /// </summary>
    public interface ICTidStateEntity : ICTidState
    {
    }
}
