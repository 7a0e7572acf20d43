using System;
using Weltetra.WSFramework.Attributes;
using Weltetra.WSFramework.Interface;

namespace Components.Weltetra.WSFramework.NG.DataInterfaces.SST
{
    /// <summary>
    /// Columns of TtTransaction, one interface per column.
    /// </summary>
    public static class ITtTransactionPropertyInterface
    {
        public interface ISvCallid : IMetaInterface
        {
            [DbColumn("SV_CALLID")]
            [Persistent]
            string SvCallid { get; set; }
        }

        public interface INjTidId : IMetaInterface
        {
            [DbColumn("NJ_TID_ID")]
            [Persistent]
            long? NjTidId { get; set; }
        }

        public interface INlOperId : IMetaInterface
        {
            [DbColumn("NL_OPER_ID")]
            [Persistent]
            int? NlOperId { get; set; }
        }

        public interface INlPrincipalId : IMetaInterface
        {
            [DbColumn("NL_PRINCIPAL_ID")]
            [Persistent]
            int? NlPrincipalId { get; set; }
        }

        public interface INlTidStateId : IMetaInterface
        {
            [DbColumn("NL_TID_STATE_ID")]
            [Persistent]
            int? NlTidStateId { get; set; }
        }

        public interface ITsCreated : IMetaInterface
        {
            [DbColumn("TS_CREATED")]
            [Persistent]
            DateTime? TsCreated { get; set; }
        }

        public interface ITsUsed : IMetaInterface
        {
            [DbColumn("TS_USED")]
            [Persistent]
            DateTime? TsUsed { get; set; }
        }

        public interface ITsCompleted : IMetaInterface
        {
            [DbColumn("TS_COMPLETED")]
            [Persistent]
            DateTime? TsCompleted { get; set; }
        }

        public interface ISvTicket : IMetaInterface
        {
            [DbColumn("SV_TICKET")]
            [Persistent]
            string SvTicket { get; set; }
        }

        public interface IUvPrincipalName : IMetaInterface
        {
            [DbColumn("UV_PRINCIPAL_NAME")]
            [Persistent]
            string UvPrincipalName { get; set; }
        }

        public interface IUuModuleId : IMetaInterface
        {
            [DbColumn("UU_MODULE_ID")]
            [Persistent]
            Guid? UuModuleId { get; set; }
        }

        public interface IUvExternalPrincipal : IMetaInterface
        {
            [DbColumn("UV_EXTERNAL_PRINCIPAL")]
            [Persistent]
            string UvExternalPrincipal { get; set; }
        }

        /// <summary>
        /// Marker of the ITtTransaction helper.
        /// </summary>
        public interface ITtTransactionHelper : IMetaInterface
        {
        }

        /// <summary>
        /// Marker of the ITtTransaction entity helper.
        /// </summary>
        public interface ITtTransactionEntityHelper : IMetaInterface
        {
        }
    }
}
