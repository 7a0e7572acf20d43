namespace Weltetra.WSFramework.Interface
{
    /// <summary>
    /// Service method invoker
    /// </summary>
    public interface IRestMethodInvoker
    {
        /// <summary>
        /// Invokes service method
        /// </summary>
        IRestData Execute(IRestServiceDesc serviceDesc, IRestServiceOperationDesc method, IRestService service, IRestData request);
    }
}
