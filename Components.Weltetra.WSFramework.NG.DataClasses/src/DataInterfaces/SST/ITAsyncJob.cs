using Weltetra.WSFramework.Interface;

namespace Components.Weltetra.WSFramework.NG.DataInterfaces.SST
{
    /// <summary>
    /// Business interface of TAsyncJobSST.
    /// </summary>
    public interface ITAsyncJob
        : ITAsyncJobPropertyInterface.INjAsyncJobId
        , ITAsyncJobPropertyInterface.ISvJobName
        , ITAsyncJobPropertyInterface.ITsRunAt
        , ITAsyncJobPropertyInterface.IUuComponent
        , ITAsyncJobPropertyInterface.ISvUserData
        , ITAsyncJobPropertyInterface.ISvKey
        , IMetaInterface
    {
    }
}
