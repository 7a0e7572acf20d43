using System;
using Weltetra.WSFramework.Interface;

namespace Components.Weltetra.WSFramework.NG.DataInterfaces.SST
{
    /// <summary>
    /// Parameters of the stored procedure SpGetAsyncJob, one interface per parameter.
    /// </summary>
    public static class ISpGetAsyncJobrequestPropertyInterface
    {
        public interface INjAsyncJobId : IMetaInterface
        {
            long? NjAsyncJobId { get; set; }
        }

        public interface ITsRunAt : IMetaInterface
        {
            DateTime? TsRunAt { get; set; }
        }

        public interface ISvKey : IMetaInterface
        {
            string SvKey { get; set; }
        }
    }
}
