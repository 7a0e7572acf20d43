using Weltetra.WSFramework.Interface;

namespace Components.Weltetra.WSFramework.NG.DataInterfaces.SST
{
    /// <summary>
    /// Parameters of the stored procedure SpGetLob, one interface per parameter.
    /// </summary>
    public static class ISpGetLobrequestPropertyInterface
    {
        public interface IUvLobRef : IMetaInterface
        {
            string UvLobRef { get; set; }
        }
    }
}
