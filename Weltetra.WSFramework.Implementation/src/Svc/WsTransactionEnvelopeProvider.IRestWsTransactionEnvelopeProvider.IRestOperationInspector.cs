namespace Weltetra.WSFramework.Svc
{
    using System;
    using System.Reflection;

    using Weltetra.Component.Interfaces;
    using Weltetra.WSFramework.Interface;
    using Weltetra.WSFramework.Transaction;

    /// <summary> Runs each REST or WCF operation inside a <see cref="WebTransactionEnvelope"/> with
    /// a new ticket: the operation finds its transaction context, committed when it ends well and
    /// rolled back on a fault.
    /// </summary>
    /// <remarks> Partial class is splitted into files by operation type.
    /// </remarks>
    [Component]
    public partial class WsTransactionEnvelopeProvider : IRestWsTransactionEnvelopeProvider
    {
        /// <summary> Call-context key of the envelope of the running operation.
        /// </summary>
        private const string EnvelopeCustomDataKey = "WsTransactionEnvelopeProvider.Envelope";

        #region IRestOperationInspector implementation

        ///<summary> <see cref = "IRestOperationInspector.Priority"/></summary>
        int IRestOperationInspector.Priority
        {
            get { return DefaultPriorities.WsTransactionEnvelopeProvider; }
        }

        ///<summary> <see cref = "IRestOperationInspector.OnStart"/></summary>
        void IRestOperationInspector.OnStart(
            IRestServiceOperationDesc serviceOperation, object input, string requestContent, string xmlRequestMsg)
        {
            BeginEnvelope(serviceOperation.MethodInfo);
        }

        ///<summary> <see cref = "IRestOperationInspector.OnSuccessfulEnd"/></summary>
        void IRestOperationInspector.OnSuccessfulEnd(
            IRestServiceOperationDesc serviceOperation, object output, string replyContent, string xmlReplyMsg)
        {
            CommitEnvelope();
        }

        ///<summary> <see cref = "IRestOperationInspector.OnFault"/></summary>
        void IRestOperationInspector.OnFault(
            IRestServiceOperationDesc serviceOperation, Exception ex, string replyContent, string xmlReplyMsg)
        {
            RollbackEnvelope();
        }

        ///<summary> <see cref = "IRestOperationInspector.OnSubscribe"/></summary>
        void IRestOperationInspector.OnSubscribe(IRestServiceDesc serviceDesc)
        {
            // Every operation runs in an envelope.
        }

        #endregion IRestOperationInspector implementation

        private static void BeginEnvelope(MethodInfo serviceOperation)
        {
            string name = serviceOperation.DeclaringType.Name + "." + serviceOperation.Name;
            CallContextManager.SetData(EnvelopeCustomDataKey, new WebTransactionEnvelope(name, null, true));
        }

        private static void CommitEnvelope()
        {
            WebTransactionEnvelope envelope = TakeEnvelope();
            envelope.Commit();
            envelope.Dispose();
        }

        private static void RollbackEnvelope()
        {
            // Disposed without Commit, the envelope rolls back. There is none when an inspector
            // that runs before this one failed.
            WebTransactionEnvelope envelope = TakeEnvelope();
            if (envelope != null)
            {
                envelope.Dispose();
            }
        }

        private static WebTransactionEnvelope TakeEnvelope()
        {
            var envelope = (WebTransactionEnvelope)CallContextManager.GetData(EnvelopeCustomDataKey);
            CallContextManager.SetData(EnvelopeCustomDataKey, null);
            return envelope;
        }
    }
}
