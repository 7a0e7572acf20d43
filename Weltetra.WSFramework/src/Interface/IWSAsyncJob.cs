namespace Weltetra.WSFramework.Interface
{
    /// <summary>
    /// Accessor for SvUserData
    /// </summary>
    public interface IWSAsyncJob
    {
        /// <summary>
        /// SvUserData
        /// </summary>
        string SvUserData { get; set; }
    }
}
