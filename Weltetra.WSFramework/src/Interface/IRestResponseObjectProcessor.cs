using Weltetra.Component.Interfaces;

namespace Weltetra.WSFramework.Interface
{
    /// <summary>
    /// Processor of the IRestData objects to be sent to the client
    /// </summary>
    public interface IRestResponseObjectProcessor : IService
    {
        /// <summary>
        /// Processes IRestData object instance
        /// </summary>
        /// <param name="responseObject">IRestData object instance</param>
        /// <returns>Processed IRestData object instance</returns>
        IRestData Process(IRestData responseObject);
    }
}
