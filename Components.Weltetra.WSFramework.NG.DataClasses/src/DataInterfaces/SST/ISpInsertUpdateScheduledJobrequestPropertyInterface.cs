using System;
using Weltetra.WSFramework.Interface;

namespace Components.Weltetra.WSFramework.NG.DataInterfaces.SST
{
    /// <summary>
    /// Parameters of the stored procedure SpInsertUpdateScheduledJob, one interface per parameter.
    /// </summary>
    public static class ISpInsertUpdateScheduledJobrequestPropertyInterface
    {
        public interface INjJobId : IMetaInterface
        {
            long? NjJobId { get; set; }
        }

        public interface ISvJobName : IMetaInterface
        {
            string SvJobName { get; set; }
        }

        public interface ISvCronSchedule : IMetaInterface
        {
            string SvCronSchedule { get; set; }
        }

        public interface ITsRunAt : IMetaInterface
        {
            DateTime? TsRunAt { get; set; }
        }

        public interface IUuComponent : IMetaInterface
        {
            Guid? UuComponent { get; set; }
        }

        public interface IUvUserDataIn : IMetaInterface
        {
            string UvUserDataIn { get; set; }
        }

        public interface ITsLastRun : IMetaInterface
        {
            DateTime? TsLastRun { get; set; }
        }

        public interface ILvRunOnlyOnce : IMetaInterface
        {
            bool? LvRunOnlyOnce { get; set; }
        }

        public interface INlDone : IMetaInterface
        {
            int? NlDone { get; set; }
        }
    }
}
