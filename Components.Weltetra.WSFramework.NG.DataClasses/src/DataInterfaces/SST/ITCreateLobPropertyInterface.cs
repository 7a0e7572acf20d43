using Weltetra.WSFramework.Attributes;
using Weltetra.WSFramework.Interface;

namespace Components.Weltetra.WSFramework.NG.DataInterfaces.SST
{
    /// <summary>
    /// Columns of TCreateLob, one interface per column.
    /// </summary>
    public static class ITCreateLobPropertyInterface
    {
        public interface ISvLobStorage : IMetaInterface
        {
            [DbColumn("SV_LOB_STORAGE")]
            [Persistent]
            string SvLobStorage { get; set; }
        }

        public interface IUvLobFilePath : IMetaInterface
        {
            [DbColumn("UV_LOB_FILE_PATH")]
            [Persistent]
            string UvLobFilePath { get; set; }
        }

        public interface IUvContentType : IMetaInterface
        {
            [DbColumn("UV_CONTENT_TYPE")]
            [Persistent]
            string UvContentType { get; set; }
        }

        public interface INjSize : IMetaInterface
        {
            [DbColumn("NJ_SIZE")]
            [Persistent]
            long? NjSize { get; set; }
        }

        public interface IUvLobRef : IMetaInterface
        {
            [DbColumn("UV_LOB_REF")]
            [Persistent]
            string UvLobRef { get; set; }
        }
    }
}
