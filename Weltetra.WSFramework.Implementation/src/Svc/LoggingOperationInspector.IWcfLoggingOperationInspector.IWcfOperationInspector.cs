namespace Weltetra.WSFramework.Svc
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;

    using Weltetra.WSFramework.Interface;

    /// <summary> Defines a WCF operation inspector for logging.
    /// </summary>
    public partial class LoggingOperationInspector : IWcfLoggingOperationInspector
    {
        #region IWcfOperationInspector implementation

        ///<summary> <see cref = "IWcfOperationInspector.Priority"/></summary>
        int IWcfOperationInspector.Priority
        {
            get { return DefaultPriorities.LogMsgInsp; }
        }

        ///<summary> <see cref = "IWcfOperationInspector.OnStart"/></summary>
        void IWcfOperationInspector.OnStart(MethodInfo serviceOperation, object req, string requestMessageBody)
        {
            Log(WSLogOperationTypeEnum.In, serviceOperation, requestMessageBody);
        }

        ///<summary> <see cref = "IWcfOperationInspector.OnSuccessfulEnd"/></summary>
        void IWcfOperationInspector.OnSuccessfulEnd(MethodInfo serviceOperation, object reply, string replyMessageBody)
        {
            Log(WSLogOperationTypeEnum.Out, serviceOperation, replyMessageBody);
        }

        ///<summary> <see cref = "IWcfOperationInspector.OnFault"/></summary>
        void IWcfOperationInspector.OnFault(MethodInfo serviceOperation, Exception ex, string faultMessageBody)
        {
            Log(WSLogOperationTypeEnum.Fault, serviceOperation, faultMessageBody);
        }

        ///<summary> <see cref = "IWcfOperationInspector.OnSubscribe"/></summary>
        void IWcfOperationInspector.OnSubscribe(Type contractType, IList<MethodInfo> serviceOperations)
        {
            // Every operation is logged.
        }

        #endregion IWcfOperationInspector implementation
    }
}
