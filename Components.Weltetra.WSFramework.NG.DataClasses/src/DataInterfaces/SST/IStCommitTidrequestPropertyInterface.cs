using Weltetra.WSFramework.Interface;

namespace Components.Weltetra.WSFramework.NG.DataInterfaces.SST
{
    /// <summary>
    /// Parameters of the stored procedure StCommitTid, one interface per parameter.
    /// </summary>
    public static class IStCommitTidrequestPropertyInterface
    {
        public interface ITid : IMetaInterface
        {
            long? Tid { get; set; }
        }

        public interface INlTidPrincipalId : IMetaInterface
        {
            int? NlTidPrincipalId { get; set; }
        }
    }
}
