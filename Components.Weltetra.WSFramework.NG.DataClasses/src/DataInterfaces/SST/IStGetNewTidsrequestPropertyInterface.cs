using System;
using Weltetra.WSFramework.Interface;

namespace Components.Weltetra.WSFramework.NG.DataInterfaces.SST
{
    /// <summary>
    /// Parameters of the stored procedure StGetNewTids, one interface per parameter.
    /// </summary>
    public static class IStGetNewTidsrequestPropertyInterface
    {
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

        public interface INlCount : IMetaInterface
        {
            int? NlCount { get; set; }
        }
    }
}
