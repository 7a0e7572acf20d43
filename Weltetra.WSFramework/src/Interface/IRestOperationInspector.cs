using System;

namespace Weltetra.WSFramework.Interface
{
    /// <summary>
    /// Service operation inspector.
    /// </summary>
    public interface IRestOperationInspector
    {
        /// <summary>
        /// Gets inspector priority. Lower means higher priority
        /// </summary>
        int Priority { get; }

        /// <summary>
        /// Called on start of operation.
        /// </summary>
        void OnStart(IRestServiceOperationDesc serviceOperation, object input, string requestContent, string xmlRequestMsg);

        /// <summary>
        /// Called on successfull end of operation
        /// </summary>
        void OnSuccessfulEnd(IRestServiceOperationDesc serviceOperation, object output, string replyContent, string xmlReplyMsg);

        /// <summary>
        /// Called when operation failed
        /// </summary>
        void OnFault(IRestServiceOperationDesc serviceOperation, Exception ex, string replyContent, string xmlReplyMsg);

        /// <summary>
        /// Subcribes inspector for a service operation.
        /// </summary>
        void OnSubscribe(IRestServiceDesc serviceDesc);
    }
}
