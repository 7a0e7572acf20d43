using System;
using Weltetra.WSFramework.Interface;

namespace Components.Weltetra.WSFramework.NG.DataInterfaces.SST
{
    /// <summary>
    /// Parameters of the stored procedure SpGetScheduledJob, one interface per parameter.
    /// </summary>
    public static class ISpGetScheduledJobrequestPropertyInterface
    {
        public interface INjJobId : IMetaInterface
        {
            long? NjJobId { get; set; }
        }

        public interface ITsRunAt : IMetaInterface
        {
            DateTime? TsRunAt { get; set; }
        }
    }
}
