using Weltetra.Component.Interfaces;
using Weltetra.WSFramework.Svc.Rest;

namespace Weltetra.WSFramework.Interface
{
    /// <summary>
    /// Service request/respose serializer factory
    /// </summary>
    public interface IRestMsgSerializerFactory : IService
    {
        /// <summary>
        /// Returns request serializer
        /// </summary>
        IRestMsgSerializer GetRequestSerializer(RestContentType requestContentType);

        /// <summary>
        /// Returns response serializer
        /// </summary>
        IRestMsgSerializer GetResponseSerializer(RestContentTypeCollection acceptTypes, out RestContentType responseContentType);

        /// <summary>
        /// Returns xml serializer
        /// </summary>
        IRestXmlMsgSerializer GetXmlSerializer();
    }
}
