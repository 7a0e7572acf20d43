using System;
using Weltetra.WSFramework.Attributes;
using Weltetra.WSFramework.Interface;

namespace Components.Weltetra.WSFramework.NG.DataInterfaces.SST
{
    /// <summary>
    /// Columns of TScheduledJob, one interface per column.
    /// </summary>
    public static class ITScheduledJobPropertyInterface
    {
        public interface INjJobId : IMetaInterface
        {
            [DbColumn("NJ_JOB_ID")]
            [Persistent]
            long? NjJobId { get; set; }
        }

        public interface ISvJobName : IMetaInterface
        {
            [DbColumn("SV_JOB_NAME")]
            [Persistent]
            string SvJobName { get; set; }
        }

        public interface ISvCronSchedule : IMetaInterface
        {
            [DbColumn("SV_CRON_SCHEDULE")]
            [Persistent]
            string SvCronSchedule { get; set; }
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

        public interface IUvUserDataIn : IMetaInterface
        {
            [DbColumn("UV_USER_DATA_IN")]
            [Persistent]
            string UvUserDataIn { get; set; }
        }

        public interface ITsLastRun : IMetaInterface
        {
            [DbColumn("TS_LAST_RUN")]
            [Persistent]
            DateTime? TsLastRun { get; set; }
        }

        public interface ILvRunOnlyOnce : IMetaInterface
        {
            [DbColumn("LV_RUN_ONLY_ONCE")]
            [Persistent]
            bool? LvRunOnlyOnce { get; set; }
        }

        public interface INlDone : IMetaInterface
        {
            [DbColumn("NL_DONE")]
            [Persistent]
            int? NlDone { get; set; }
        }

        /// <summary>
        /// Marker of the ITScheduledJob helper.
        /// </summary>
        public interface ITScheduledJobHelper : IMetaInterface
        {
        }

        /// <summary>
        /// Marker of the ITScheduledJob entity helper.
        /// </summary>
        public interface ITScheduledJobEntityHelper : IMetaInterface
        {
        }
    }
}
