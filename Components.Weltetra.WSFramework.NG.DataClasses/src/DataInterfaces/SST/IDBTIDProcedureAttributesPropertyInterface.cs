using System;
using Weltetra.WSFramework.Attributes;
using Weltetra.WSFramework.Interface;

namespace Components.Weltetra.WSFramework.NG.DataInterfaces.SST
{
    /// <summary>
    /// Columns of DBTIDProcedureAttributes, one interface per column.
    /// </summary>
    public static class IDBTIDProcedureAttributesPropertyInterface
    {
        public interface ISvTicketRandomPart : IMetaInterface
        {
            [DbColumn("SV_TICKET_RANDOM_PART")]
            [Persistent]
            string SvTicketRandomPart { get; set; }
        }

        public interface IUvTidOperName : IMetaInterface
        {
            [DbColumn("UV_TID_OPER_NAME")]
            [Persistent]
            string UvTidOperName { get; set; }
        }

        public interface INlTidPrincipalId : IMetaInterface
        {
            [DbColumn("NL_TID_PRINCIPAL_ID")]
            [Persistent]
            int? NlTidPrincipalId { get; set; }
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

        public interface ISvTicket : IMetaInterface
        {
            [DbColumn("SV_TICKET")]
            [Persistent]
            string SvTicket { get; set; }
        }

        public interface INlCount : IMetaInterface
        {
            [DbColumn("NL_COUNT")]
            [Persistent]
            int? NlCount { get; set; }
        }
    }
}
