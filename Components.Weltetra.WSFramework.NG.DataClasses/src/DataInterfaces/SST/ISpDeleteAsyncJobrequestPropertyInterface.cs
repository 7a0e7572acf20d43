using Weltetra.WSFramework.Interface;

namespace Components.Weltetra.WSFramework.NG.DataInterfaces.SST
{
    /// <summary>
    /// Parameters of the stored procedure SpDeleteAsyncJob, one interface per parameter.
    /// </summary>
    public static class ISpDeleteAsyncJobrequestPropertyInterface
    {
        public interface INjAsyncJobId : IMetaInterface
        {
            long? NjAsyncJobId { get; set; }
        }
    }
}
