using System.Xml;
using Weltetra.WSFramework.Svc.WcfClient;

namespace Weltetra.WSFramework.Interface
{
    /// <summary>
    /// Methods for transformation an MS-WCF message
    /// </summary>
    public interface IWcfClientMessageTransformation
    {
        /// <summary>
        /// Transforms the request MS-WCF message (called before sending the message).
        /// </summary>
        /// <param name="msgSoap">The message String.</param>
        /// <param name="msgWriter">The message XML to be transformed.</param>
        /// <param name="callContext">The current WCF invocation context.</param>
        void TransformRequestMsgXml(string msgSoap, XmlWriter msgWriter, WcfClientCallContext callContext);

        /// <summary>
        /// Transforms the reply MS-WCF message (called after receiving the message).
        /// </summary>
        /// <param name="msgSoap">The message String.</param>
        /// <param name="msgWriter">The message XML to be transformed.</param>
        /// <param name="callContext">The current WCF invocation context.</param>
        void TransformReplyMsgXml(string msgSoap, XmlWriter msgWriter, WcfClientCallContext callContext);

        /// <summary>
        /// Transforms the fault MS-WCF message (called after receiving the message).
        /// </summary>
        /// <param name="msgSoap">The message String.</param>
        /// <param name="msgWriter">The message XML to be transformed.</param>
        /// <param name="callContext">The current WCF invocation context.</param>
        void TransformFaultMsgXml(string msgSoap, XmlWriter msgWriter, WcfClientCallContext callContext);
    }
}
