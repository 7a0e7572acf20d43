using Weltetra.WSFramework.Interface;

namespace Components.Weltetra.WSFramework.NG.DataInterfaces.SST
{
    /// <summary>
    /// Business interface of TSynchPointSST.
    /// </summary>
    public interface ITSynchPoint
        : ITSynchPointPropertyInterface.ISvName
        , ITSynchPointPropertyInterface.ISvOwner
        , ITSynchPointPropertyInterface.INjCounter
        , IMetaInterface
    {
    }

    /// <summary>
    /// Entity form of ITSynchPoint.
    /// </summary>
    public interface ITSynchPointEntity : ITSynchPoint
    {
    }
}
