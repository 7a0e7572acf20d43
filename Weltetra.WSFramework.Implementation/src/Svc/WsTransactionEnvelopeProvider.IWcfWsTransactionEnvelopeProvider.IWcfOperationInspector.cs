namespace Weltetra.WSFramework.Svc
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;

    using Weltetra.WSFramework.Interface;

    /// <summary> Defines a WCF operation inspector that runs each operation in an envelope.
    /// </summary>
    public partial class WsTransactionEnvelopeProvider : IWcfWsTransactionEnvelopeProvider
    {
        #region IWcfOperationInspector implementation

        ///<summary> <see cref = "IWcfOperationInspector.Priority"/></summary>
        int IWcfOperationInspector.Priority
        {
            get { return DefaultPriorities.WsTransactionEnvelopeProvider; }
        }

        ///<summary> <see cref = "IWcfOperationInspector.OnStart"/></summary>
        void IWcfOperationInspector.OnStart(MethodInfo serviceOperation, object req, string requestMessageBody)
        {
            BeginEnvelope(serviceOperation);
        }

        ///<summary> <see cref = "IWcfOperationInspector.OnSuccessfulEnd"/></summary>
        void IWcfOperationInspector.OnSuccessfulEnd(MethodInfo serviceOperation, object reply, string replyMessageBody)
        {
            CommitEnvelope();
        }

        ///<summary> <see cref = "IWcfOperationInspector.OnFault"/></summary>
        void IWcfOperationInspector.OnFault(MethodInfo serviceOperation, Exception ex, string faultMessageBody)
        {
            RollbackEnvelope();
        }

        ///<summary> <see cref = "IWcfOperationInspector.OnSubscribe"/></summary>
        void IWcfOperationInspector.OnSubscribe(Type contractType, IList<MethodInfo> serviceOperations)
        {
            // Every operation runs in an envelope.
        }

        #endregion IWcfOperationInspector implementation
    }
}
