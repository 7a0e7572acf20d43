using System;
using Weltetra.WSFramework.Attributes;
using Weltetra.WSFramework.Interface;

namespace Components.Weltetra.WSFramework.NG.DataInterfaces.SST
{
    /// <summary>
    /// Columns of TAsyncJob, one interface per column.
    /// </summary>
    public static class ITAsyncJobPropertyInterface
    {
        public interface INjAsyncJobId : IMetaInterface
        {
            [DbColumn("NJ_ASYNC_JOB_ID")]
            [Persistent]
            long? NjAsyncJobId { get; set; }
        }

        public interface ISvJobName : IMetaInterface
        {
            [DbColumn("SV_JOB_NAME")]
            [Persistent]
            string SvJobName { get; set; }
        }

        public interface ITsRunAt : IMetaInterface
        {
            [DbColumn("TS_RUN_AT")]
            [Persistent]
            DateTime? TsRunAt { get; set; }
        }

        public interface IUuComponent : IMetaInterface
        {
            [DbColumn("UU_COMPONENT")]
            [Persistent]
            Guid? UuComponent { get; set; }
        }

        public interface ISvUserData : IMetaInterface
        {
            [DbColumn("SV_USER_DATA")]
            [Persistent]
            string SvUserData { get; set; }
        }

        public interface ISvKey : IMetaInterface
        {
            [DbColumn("SV_KEY")]
            [Persistent]
            string SvKey { get; set; }
        }
    }
}
