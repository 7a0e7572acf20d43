using System;
using Weltetra.WSFramework.Interface;

namespace Components.Weltetra.WSFramework.NG.DataInterfaces.SST
{
    /// <summary>
    /// Parameters of the stored procedure StRegisterTicket, one interface per parameter.
    /// </summary>
    public static class IStRegisterTicketrequestPropertyInterface
    {
        public interface ISvTicketRandomPart : IMetaInterface
        {
            string SvTicketRandomPart { get; set; }
        }

        public interface IUvTidOperName : IMetaInterface
        {
            string UvTidOperName { get; set; }
        }

        public interface INlTidPrincipalId : IMetaInterface
        {
            int? NlTidPrincipalId { get; set; }
        }

        public interface IUvPrincipalName : IMetaInterface
        {
            string UvPrincipalName { get; set; }
        }

        public interface IUuModuleId : IMetaInterface
        {
            Guid? UuModuleId { get; set; }
        }

        public interface IUvExternalPrincipal : IMetaInterface
        {
            string UvExternalPrincipal { get; set; }
        }

        public interface ISvTicket : IMetaInterface
        {
            string SvTicket { get; set; }
        }
    }
}
