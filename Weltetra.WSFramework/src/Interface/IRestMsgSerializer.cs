using System.IO;
using System.Xml;
using Weltetra.Component.Interfaces;
using Weltetra.WSFramework.Svc.Rest;

namespace Weltetra.WSFramework.Interface
{
    /// <summary>
    /// Service request/respose serializer.
    /// Service must call content type compatibilty.
    /// Framework calls serializers in by the priority order.
    /// </summary>
    public interface IRestMsgSerializer : IComponent
    {
        /// <summary>
        /// Returns the best content type from supported set for serialization
        /// </summary>
        /// <param name="contentType">client asked type</param>
        /// <returns>accepted content type</returns>
        RestContentType SupportsContentTypeForSerialization(RestContentType contentType);
        
        /// <summary>
        /// Returns the best content type from supported set for deserialization
        /// </summary>
        /// <param name="contentType">client asked content type</param>
        /// <returns>accepted content type</returns>
        RestContentType SupportsContentTypeForDeserialization(RestContentType contentType);

        /// <summary>
        /// Service message serializer.
        /// </summary>
        /// <param name="obj">message</param>
        /// <param name="textWriter">output text</param>
        /// <param name="contentType">content type</param>
        void Serialize(IRestData obj, TextWriter textWriter, RestContentType contentType);

        /// <summary>
        /// Serialize from xml to html
        /// </summary>
        void SerializeToHtml(IRestData obj, XmlTextWriter output, RestContentType contentType);

        /// <summary>
        /// Service message deserializer.
        /// </summary>
        /// <param name="input">Input text</param>
        /// <param name="objType">Expectedd result type</param>
        /// <param name="contentType">Input content type</param>
        /// <returns>Deserialized result</returns>
        IRestData Deserialize(Stream input, System.Type objType, RestContentType contentType);
    }
}
