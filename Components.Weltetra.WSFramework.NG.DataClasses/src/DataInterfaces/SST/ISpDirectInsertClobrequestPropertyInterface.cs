using Weltetra.WSFramework.Interface;

namespace Components.Weltetra.WSFramework.NG.DataInterfaces.SST
{
    /// <summary>
    /// Parameters of the stored procedure SpDirectInsertClob, one interface per parameter.
    /// </summary>
    public static class ISpDirectInsertClobrequestPropertyInterface
    {
        public interface ISvLobStorage : IMetaInterface
        {
            string SvLobStorage { get; set; }
        }

        public interface IClData : IMetaInterface
        {
            string ClData { get; set; }
        }

        public interface IUvContentType : IMetaInterface
        {
            string UvContentType { get; set; }
        }

        public interface INjSize : IMetaInterface
        {
            long? NjSize { get; set; }
        }

        public interface IUvLobRef : IMetaInterface
        {
            string UvLobRef { get; set; }
        }
    }
}
