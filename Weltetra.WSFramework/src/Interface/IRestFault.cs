namespace Weltetra.WSFramework.Interface
{
    /// <summary>
    /// Fault object that a REST operation answers with when it fails.
    /// </summary>
    public interface IRestFault : IRestData
    {
    }
}
