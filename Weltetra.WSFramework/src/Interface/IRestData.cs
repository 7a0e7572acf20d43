namespace Weltetra.WSFramework.Interface
{
    /// <summary>
    /// Marks an object that a REST operation takes as its request or returns as its response.
    /// </summary>
    public interface IRestData
    {
    }
}
