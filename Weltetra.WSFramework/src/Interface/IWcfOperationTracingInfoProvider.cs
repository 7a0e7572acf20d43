/*
 * Formats trace text for a service operation. It covers the request, the reply and the exception,
 * each with its message and body strings, and also gives the operation's method name and the
 * current principal as strings.
 */
using System;
using System.Reflection;

namespace Weltetra.WSFramework.Interface
{
    public interface IWcfOperationTracingInfoProvider
    {
        string RequestToString(
            MethodInfo serviceOperation, object req, string msg, string msgBody);

        string ReplyToString(
            MethodInfo serviceOperation, object reply, string msg, string msgBody);

        string ExceptionToString(
            MethodInfo serviceOperation, Exception exception,
            string faultMsg, string faultMsgBody);

        string GetMethodName(MethodInfo serviceOperation);

        string GetPrincipal();
    }
}
