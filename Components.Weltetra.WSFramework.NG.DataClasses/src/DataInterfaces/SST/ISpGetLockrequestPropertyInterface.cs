using Weltetra.WSFramework.Interface;

namespace Components.Weltetra.WSFramework.NG.DataInterfaces.SST
{
    /// <summary>
    /// Parameters of the stored procedure SpGetLock, one interface per parameter.
    /// </summary>
    public static class ISpGetLockrequestPropertyInterface
    {
        public interface IUvResouceName : IMetaInterface
        {
            string UvResouceName { get; set; }
        }

        public interface IUvLockMode : IMetaInterface
        {
            string UvLockMode { get; set; }
        }

        public interface INlLockTimeout : IMetaInterface
        {
            int? NlLockTimeout { get; set; }
        }

        public interface INlLockResult : IMetaInterface
        {
            int? NlLockResult { get; set; }
        }
    }
}
