using Weltetra.WSFramework.Interface;

namespace Components.Weltetra.WSFramework.NG.DataInterfaces.AAM
{
    /// <summary>
    /// Parameters of the stored procedure SpGetPrincipalId, one interface per parameter.
    /// </summary>
    public static class ISpGetPrincipalIdrequestPropertyInterface
    {
        public interface ISvPrincipalSid : IMetaInterface
        {
            string SvPrincipalSid { get; set; }
        }

        public interface IUvPrincipalName : IMetaInterface
        {
            string UvPrincipalName { get; set; }
        }

        public interface INlTidPrincipalId : IMetaInterface
        {
            int? NlTidPrincipalId { get; set; }
        }
    }
}
