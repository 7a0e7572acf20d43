using System;
using Weltetra.WSFramework.Interface;

namespace Components.Weltetra.WSFramework.NG.DataInterfaces.SST
{
    /// <summary>
    /// Parameters of the stored procedure SpInit, one interface per parameter.
    /// </summary>
    public static class ISpInitrequestPropertyInterface
    {
        public interface ISvTicket : IMetaInterface
        {
            string SvTicket { get; set; }
        }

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

        public interface ISvCallid : IMetaInterface
        {
            string SvCallid { get; set; }
        }

        public interface IUuModuleId : IMetaInterface
        {
            Guid? UuModuleId { get; set; }
        }

        public interface IUvExternalPrincipal : IMetaInterface
        {
            string UvExternalPrincipal { get; set; }
        }

        public interface ITid : IMetaInterface
        {
            long? Tid { get; set; }
        }

        public interface ISvPrincipalSid : IMetaInterface
        {
            string SvPrincipalSid { get; set; }
        }

        public interface IUvPrincipalName : IMetaInterface
        {
            string UvPrincipalName { get; set; }
        }

        public interface INjCounter : IMetaInterface
        {
            long? NjCounter { get; set; }
        }
    }
}
