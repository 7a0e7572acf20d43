using System;

namespace Weltetra.WSFramework.Interface
{
    /// <summary>
    /// Tracing info provider.
    /// </summary>
    public interface IRestOperationTracingInfoProvider
    {
        /// <summary>
        /// The msg, xmlMsg and req parameters correspond to what inspectors receive in OnStart and
        /// OnSuccessfulEnd.
        /// </summary>
        string RequestToString(IRestServiceOperationDesc serviceOperation, object req, string msg);

        string XmlRequestMsgToString(IRestServiceOperationDesc serviceOperation, object req, string xmlMsg);

        string XmlReplyMsgToString(IRestServiceOperationDesc serviceOperation, object repl, string xmlMsg);

        /// <summary>
        /// Provides reply to string
        /// </summary>
        string ReplyToString(IRestServiceOperationDesc serviceOperation, object repl, string msg);

        /// <summary>
        /// Provides exception to string
        /// </summary>
        string ExceptionToString(IRestServiceOperationDesc serviceOperation, Exception exception, string faultMsg);

        /// <summary>
        /// Returns method name
        /// </summary>
        string GetMethodName(IRestServiceOperationDesc serviceOperation);

        /// <summary>
        /// Returns principal
        /// </summary>
        string GetPrincipal();
    }
}
