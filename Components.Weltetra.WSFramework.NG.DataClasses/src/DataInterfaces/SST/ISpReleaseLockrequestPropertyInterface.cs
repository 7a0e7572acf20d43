using Weltetra.WSFramework.Interface;

namespace Components.Weltetra.WSFramework.NG.DataInterfaces.SST
{
    /// <summary>
    /// Parameters of the stored procedure SpReleaseLock, one interface per parameter.
    /// </summary>
    public static class ISpReleaseLockrequestPropertyInterface
    {
        public interface IUvResouceName : IMetaInterface
        {
            string UvResouceName { get; set; }
        }
    }
}
