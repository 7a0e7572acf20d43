using Weltetra.WSFramework.Interface;

namespace Components.Weltetra.WSFramework.NG.DataInterfaces.SST
{
    /// <summary>
    /// Parameters of the stored procedure SpSetSynchPoint, one interface per parameter.
    /// </summary>
    public static class ISpSetSynchPointrequestPropertyInterface
    {
        public interface ISvName : IMetaInterface
        {
            string SvName { get; set; }
        }

        public interface ISvOwner : IMetaInterface
        {
            string SvOwner { get; set; }
        }
    }
}
