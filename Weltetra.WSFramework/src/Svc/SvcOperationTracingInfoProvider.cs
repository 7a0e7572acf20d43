/*
 * Supplies the text that tracing writes for WCF and REST service operations: request and reply
 * bodies, exceptions, operation names and the caller's identity. Message texts pass through
 * unchanged. WCF exceptions are unwrapped from FaultException details, and the principal comes
 * from the registered IWsSecurityProvider when there is one. Every identity lookup that fails
 * returns "Unknown" instead of throwing.
 */
using System;
using System.Reflection;
using System.ServiceModel;
using Weltetra.Component.Interfaces;
using Weltetra.WSFramework.Interface;
using Weltetra.WSFramework.IoC;

namespace Weltetra.WSFramework.Svc
{
    [Component]
    public class SvcOperationTracingInfoProvider : IWcfOperationTracingInfoProvider, IRestOperationTracingInfoProvider
    {		
		private IWsSecurityProvider mWsSecurityProvider;

		public SvcOperationTracingInfoProvider()
		{
			// May be null when no security provider is registered. Both GetPrincipal methods
			// handle that case.
			mWsSecurityProvider = ComponentRegistryStorage.Instance.GetService<IWsSecurityProvider>();
		}

        #region IWcfOperationTracingInfoProvider Members

        /// <summary>
        /// The formatted body is returned as it is; the operation, request object and raw message
        /// are not used.
        /// </summary>
        string IWcfOperationTracingInfoProvider.RequestToString(MethodInfo serviceOperation, object req, string msg, string msgBody)
        {
            return msgBody;
        }

        string IWcfOperationTracingInfoProvider.ReplyToString(MethodInfo serviceOperation, object reply, string msg, string msgBody)
        {
            return msgBody;
        }

        string IWcfOperationTracingInfoProvider.ExceptionToString(System.Reflection.MethodInfo serviceOperation, Exception ex, string faultMsg, string faultMsgBody)
        {
            // Detail is shown in place of the fault when it is present. A null detail makes
            // unfolded null, so the exception's own text is used instead.
            object unfolded = UnfoldFaultException(ex);
            return unfolded != null ? unfolded.ToString() : ex.ToString();
        }

        string IWcfOperationTracingInfoProvider.GetMethodName(MethodInfo serviceOperation)
        {
            if (OperationContext.Current == null)
            {
                return "Unknown";
            }
            // For WCF the traced name is the SOAP Action header of the incoming message, not the
            // method name.
            return OperationContext.Current.IncomingMessageHeaders.Action;
        }

        string IWcfOperationTracingInfoProvider.GetPrincipal()
        {			
			// A registered security provider takes priority, and its answer is final even when it
			// yields "Unknown". Only without a provider is the WCF ServiceSecurityContext checked,
			// where anonymous callers and empty names also give "Unknown".
			if (mWsSecurityProvider != null)
			{
				IWsPrincipal prinicpal = mWsSecurityProvider.CurrentPrincipal;
				if (prinicpal == null 
					|| prinicpal.Identity == null
					|| string.IsNullOrEmpty(prinicpal.Identity.Name))
				{
					return "Unknown";
				}
				return prinicpal.Identity.Name;
			} else if (ServiceSecurityContext.Current == null)
            {
                return "Unknown";
            }
            if (ServiceSecurityContext.Current.IsAnonymous || string.IsNullOrEmpty(ServiceSecurityContext.Current.PrimaryIdentity.Name))
            {
                return "Unknown";
            }
            return ServiceSecurityContext.Current.PrimaryIdentity.Name;
        }

        #endregion IWcfOperationTracingInfoProvider Members

        #region IRestOperationTracingInfoProvider Members
        string IRestOperationTracingInfoProvider.RequestToString(IRestServiceOperationDesc serviceOperation, object req, string msg)
        {
            return msg;
        }

        string IRestOperationTracingInfoProvider.XmlRequestMsgToString(IRestServiceOperationDesc serviceOperation, object req, string xmlMsg)
        {
            return xmlMsg;
        }

        string IRestOperationTracingInfoProvider.XmlReplyMsgToString(IRestServiceOperationDesc serviceOperation, object repl, string xmlMsg)
        {
            return xmlMsg;
        }

        string IRestOperationTracingInfoProvider.ReplyToString(IRestServiceOperationDesc serviceOperation, object repl, string msg)
        {
            return msg;
        }

        string IRestOperationTracingInfoProvider.ExceptionToString(IRestServiceOperationDesc serviceOperation, Exception exception, string faultMsg)
        {
            return exception.ToString();
        }

        string IRestOperationTracingInfoProvider.GetMethodName(IRestServiceOperationDesc serviceOperation)
        {
            // A missing operation gives lowercase "unknown"; otherwise the name of the operation's
            // CLR method is used.
            if (serviceOperation == null)
            {
                return "unknown";
            }
            return serviceOperation.MethodInfo.Name;
        }

        string IRestOperationTracingInfoProvider.GetPrincipal()
        {
            // REST has no fallback to ServiceSecurityContext, so without a security provider the
            // principal is always "Unknown".
            if (mWsSecurityProvider == null)
            {
                return "Unknown";
            }
            IWsPrincipal prinicpal = mWsSecurityProvider.CurrentPrincipal;
            if (prinicpal == null
                || prinicpal.Identity == null
                || string.IsNullOrEmpty(prinicpal.Identity.Name))
            {
                return "Unknown";
            }
            return prinicpal.Identity.Name;
        }
        #endregion IRestOperationTracingInfoProvider Members
         
		/// <summary>
		/// Only FaultException&lt;TDetail&gt; has a Detail property; a plain FaultException is
		/// returned as it is. The recursion keeps unwrapping as long as the detail is itself a
		/// FaultException with a Detail property.
		/// </summary>
		private object UnfoldFaultException(object ex)
		{
			if (ex is FaultException) 
			{
				Type exType = ex.GetType();
				PropertyInfo pi = exType.GetProperty("Detail");
				if (null != pi)
				{
					return UnfoldFaultException(pi.GetValue(ex, null));
				}
			}
			return ex;
		}
    }
}
