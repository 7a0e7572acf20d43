using System;
using Weltetra.WSFramework.Interface;

namespace Components.Weltetra.WSFramework.NG.DataInterfaces.SST
{
    /// <summary>
    /// Parameters of the stored procedure SpInsertAsyncJob, one interface per parameter.
    /// </summary>
    public static class ISpInsertAsyncJobrequestPropertyInterface
    {
        public interface INjAsyncJobId : IMetaInterface
        {
            long? NjAsyncJobId { get; set; }
        }

        public interface ISvJobName : IMetaInterface
        {
            string SvJobName { get; set; }
        }

        public interface ITsRunAt : IMetaInterface
        {
            DateTime? TsRunAt { get; set; }
        }

        public interface IUuComponent : IMetaInterface
        {
            Guid? UuComponent { get; set; }
        }

        public interface ISvUserData : IMetaInterface
        {
            string SvUserData { get; set; }
        }

        public interface ISvKey : IMetaInterface
        {
            string SvKey { get; set; }
        }
    }
}
