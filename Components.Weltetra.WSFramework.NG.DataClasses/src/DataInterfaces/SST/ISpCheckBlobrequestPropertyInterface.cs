using Weltetra.WSFramework.Interface;

namespace Components.Weltetra.WSFramework.NG.DataInterfaces.SST
{
    /// <summary>
    /// Parameters of the stored procedure SpCheckBlob, one interface per parameter.
    /// </summary>
    public static class ISpCheckBlobrequestPropertyInterface
    {
        public interface IUvLobRef : IMetaInterface
        {
            string UvLobRef { get; set; }
        }
    }
}
