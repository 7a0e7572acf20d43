using System.Web;
using Weltetra.Component.Interfaces;
using Weltetra.WSFramework.Svc.Rest;

namespace Weltetra.WSFramework.Interface
{
    /// <summary>
    /// Data binder
    /// </summary>
    public interface IRestDataBinder : IService
    {
        /// <summary>
        /// Binding data to request object
        /// </summary>
        IRestData GetRequestObject(
            IRestMsgSerializer reqSerializer,
            HttpRequest request, RestContentType requestContentType, out string requestContent);        
    }
}
