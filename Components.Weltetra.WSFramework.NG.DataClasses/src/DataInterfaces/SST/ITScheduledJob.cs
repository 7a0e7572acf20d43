using Weltetra.WSFramework.Interface;

namespace Components.Weltetra.WSFramework.NG.DataInterfaces.SST
{
    /// <summary>
    /// Business interface of TScheduledJobSST.
    /// </summary>
    public interface ITScheduledJob
        : ITScheduledJobPropertyInterface.INjJobId
        , ITScheduledJobPropertyInterface.ISvJobName
        , ITScheduledJobPropertyInterface.ISvCronSchedule
        , ITScheduledJobPropertyInterface.ITsRunAt
        , ITScheduledJobPropertyInterface.IUuComponent
        , ITScheduledJobPropertyInterface.IUvUserDataIn
        , ITScheduledJobPropertyInterface.ITsLastRun
        , ITScheduledJobPropertyInterface.ILvRunOnlyOnce
        , ITScheduledJobPropertyInterface.INlDone
        , IMetaInterface
    {
    }

    /// <summary>
    /// Entity form of ITScheduledJob.
    /// </summary>
    public interface ITScheduledJobEntity : ITScheduledJob
    {
    }
}
