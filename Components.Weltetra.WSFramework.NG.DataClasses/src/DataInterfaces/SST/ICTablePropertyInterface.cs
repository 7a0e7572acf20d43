using Weltetra.WSFramework.Attributes;
using Weltetra.WSFramework.Interface;

namespace Components.Weltetra.WSFramework.NG.DataInterfaces.SST
{
    /// <summary>
    /// Columns of CTable, one interface per column.
    /// </summary>
    public static class ICTablePropertyInterface
    {
        public interface INlTableId : IMetaInterface
        {
            [DbColumn("NL_TABLE_ID")]
            [Persistent]
            int? NlTableId { get; set; }
        }

        public interface INjTableSid : IMetaInterface
        {
            [DbColumn("NJ_TABLE_SID")]
            [Persistent]
            long? NjTableSid { get; set; }
        }

        public interface ISvSchema : IMetaInterface
        {
            [DbColumn("SV_SCHEMA")]
            [Persistent]
            string SvSchema { get; set; }
        }

        public interface ISvName : IMetaInterface
        {
            [DbColumn("SV_NAME")]
            [Persistent]
            string SvName { get; set; }
        }

        public interface IUvPackageName : IMetaInterface
        {
            [DbColumn("UV_PACKAGE_NAME")]
            [Persistent]
            string UvPackageName { get; set; }
        }

        public interface IUvFullPackageName : IMetaInterface
        {
            [DbColumn("UV_FULL_PACKAGE_NAME")]
            [Persistent]
            string UvFullPackageName { get; set; }
        }

        public interface IUvLogicalName : IMetaInterface
        {
            [DbColumn("UV_LOGICAL_NAME")]
            [Persistent]
            string UvLogicalName { get; set; }
        }

        public interface ILvEnum : IMetaInterface
        {
            [DbColumn("LV_ENUM")]
            [Persistent]
            bool? LvEnum { get; set; }
        }

        public interface ISvExternalCode : IMetaInterface
        {
            [DbColumn("SV_EXTERNAL_CODE")]
            [Persistent]
            string SvExternalCode { get; set; }
        }
    }
}
