/*
 * Hooks around a WCF service operation. OnStart gets the request object and its body,
 * OnSuccessfulEnd the reply, OnFault the exception, and OnSubscribe the contract type with its
 * operations. Priority sets each inspector's order.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Weltetra.WSFramework.Interface
{
    public interface IWcfOperationInspector
    {
        int Priority { get; }

        void OnStart(MethodInfo serviceOperation, object req, string requestMessageBody);

        void OnSuccessfulEnd(MethodInfo serviceOperation, object reply, string replyMessageBody);

        void OnFault(MethodInfo serviceOperation, Exception ex, string faultMessageBody);

        void OnSubscribe(Type contractType, IList<MethodInfo> serviceOperations);
    }
}
