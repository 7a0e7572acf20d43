using Weltetra.WSFramework.Attributes;
using Weltetra.WSFramework.Interface;

namespace Components.Weltetra.WSFramework.NG.DataInterfaces.SST
{
    /// <summary>
    /// Columns of TOper, one interface per column.
    /// </summary>
    public static class ITOperPropertyInterface
    {
        public interface INlOperId : IMetaInterface
        {
            [DbColumn("NL_OPER_ID")]
            [Persistent]
            [Precision(38)]
            int? NlOperId { get; set; }
        }

        public interface INjOperSid : IMetaInterface
        {
            [DbColumn("NJ_OPER_SID")]
            [Persistent]
            [Precision(38)]
            long? NjOperSid { get; set; }
        }

        public interface IUvOperName : IMetaInterface
        {
            [DbColumn("UV_OPER_NAME")]
            [Persistent]
            [Size(255)]
            string UvOperName { get; set; }
        }
    }
}
