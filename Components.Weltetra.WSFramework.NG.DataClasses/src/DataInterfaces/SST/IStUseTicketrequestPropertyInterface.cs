using System;
using Weltetra.WSFramework.Interface;

namespace Components.Weltetra.WSFramework.NG.DataInterfaces.SST
{
    /// <summary>
    /// Parameters of the stored procedure StUseTicket, one interface per parameter.
    /// </summary>
    public static class IStUseTicketrequestPropertyInterface
    {
        public interface ISvTicket : IMetaInterface
        {
            string SvTicket { get; set; }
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
    }
}
