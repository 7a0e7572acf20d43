using Weltetra.WSFramework.Interface;

namespace Components.Weltetra.WSFramework.NG.DataInterfaces.SST
{
    /// <summary>
    /// Parameters of the stored procedure StRollbackTid, one interface per parameter.
    /// </summary>
    public static class IStRollbackTidrequestPropertyInterface
    {
        public interface ITid : IMetaInterface
        {
            long? Tid { get; set; }
        }
    }
}
