using Weltetra.WSFramework.Attributes;
using Weltetra.WSFramework.Interface;

namespace Components.Weltetra.WSFramework.NG.DataInterfaces.StandardObjectTypes
{
    /// <summary>
    /// Columns of the standard block DBNGEnum, one interface per column.
    /// </summary>
    public static class IDBNGEnumPropertyInterface
    {
        public interface IImplAlias : IMetaInterface
        {
            [DbColumn("IMPL_ALIAS")]
            [Persistent]
            [Size(18)]
            string ImplAlias { get; set; }
        }

        public interface ISvExternalCode : IMetaInterface
        {
            [DbColumn("SV_EXTERNAL_CODE")]
            [Persistent]
            [Size(32)]
            string SvExternalCode { get; set; }
        }

        /// <summary>
        /// Marker of the IDBNGEnum helper.
        /// </summary>
        public interface IDBNGEnumHelper : IMetaInterface
        {
        }

        /// <summary>
        /// Marker of the IDBNGEnum entity helper.
        /// </summary>
        public interface IDBNGEnumEntityHelper : IMetaInterface
        {
        }
    }
}
