using Weltetra.WSFramework.Attributes;
using Weltetra.WSFramework.Interface;

namespace Components.Weltetra.WSFramework.NG.DataInterfaces.AAM
{
    /// <summary>
    /// Columns of TPrincipal, one interface per column.
    /// </summary>
    public static class ITPrincipalPropertyInterface
    {
        public interface INlPrincipalId : IMetaInterface
        {
            [DbColumn("NL_PRINCIPAL_ID")]
            [Persistent]
            int? NlPrincipalId { get; set; }
        }

        public interface INjPrincipalSid : IMetaInterface
        {
            [DbColumn("NJ_PRINCIPAL_SID")]
            [Persistent]
            long? NjPrincipalSid { get; set; }
        }

        public interface ISvPrincipalSid : IMetaInterface
        {
            [DbColumn("SV_PRINCIPAL_SID")]
            [Persistent]
            string SvPrincipalSid { get; set; }
        }

        public interface IUvPrincipalName : IMetaInterface
        {
            [DbColumn("UV_PRINCIPAL_NAME")]
            [Persistent]
            string UvPrincipalName { get; set; }
        }

        public interface INjPrincipalIid : IMetaInterface
        {
            [DbColumn("NJ_PRINCIPAL_IID")]
            [Persistent]
            long? NjPrincipalIid { get; set; }
        }
    }
}
