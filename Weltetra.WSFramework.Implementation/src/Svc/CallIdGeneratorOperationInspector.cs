/*
 * Operation inspector that, at the start of each inspected service call running inside a WCF
 * operation context, opens a new logical operation on the trace CorrelationManager; its other
 * hooks do nothing.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Weltetra.WSFramework.Interface;
using System.ServiceModel;
using Weltetra.Component.Interfaces;
using Weltetra.Gems.Trace;

namespace Weltetra.WSFramework.Svc
{
    [Component]
    public class CallIdGeneratorOperationInspector : IWcfCallIdGeneratorOperationInspector
    {
        #region IWcfOperationInspector Members

        int IWcfOperationInspector.Priority
        {
            // Its place in the inspector order comes from the shared DefaultPriorities table.
            get { return DefaultPriorities.CallIdGen; }
        }

        void IWcfOperationInspector.OnStart(MethodInfo serviceOperation, object req, string requestMessageBody)
        {
            // With no current WCF operation context, no logical operation is started.
            if (OperationContext.Current != null)
                CorrelationManager.StartLogicalOperation();
        }

        void IWcfOperationInspector.OnSuccessfulEnd(MethodInfo serviceOperation, object repl, string replyMessageBody)
        {
        }

        void IWcfOperationInspector.OnFault(MethodInfo serviceOperation, Exception ex, string faultMessageBody)
        {
        }

        void IWcfOperationInspector.OnSubscribe(Type contractType, IList<MethodInfo> serviceOperations)
        {
        }

        #endregion
    }
}
