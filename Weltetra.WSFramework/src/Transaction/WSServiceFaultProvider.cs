/*
 * Turns exceptions from service operations into fault payloads. For WCF every exception becomes a
 * WSFrameworkFault tied to the current transaction context. Exceptions that are not already
 * security or application exceptions are wrapped as a general application error. For REST an HTTP
 * status is chosen and the fault carries the exception's type name and full text.
 */
using System;
using System.ServiceModel;
using Weltetra.Component.Interfaces;
using Weltetra.WSFramework.Exceptions;
using Weltetra.WSFramework.Exceptions.Properties.WSApplicationError;
using Weltetra.WSFramework.Interface;

namespace Weltetra.WSFramework.Transaction
{

    [Component]
    public class WSServiceFaultProvider : IWcfFaultProvider, IRestFaultProvider
    {
        public static WSFrameworkFault ConvertExceptionToFault(System.Exception error)
        {
            IWSTransactionContext context = WSTransactionContext.GetTransactionContextInternal(false);
            // Security and application exceptions go through unchanged; anything else, such as an
            // InvalidOperationException, is wrapped in a WSApplicationException of type
            // ErrGeneralException with the original as inner error.
            if (error is WSSecurityException || error is WSApplicationException)
            {
                return new WSFrameworkFault(error as WSFrameworkException, context);
            }
            return new WSFrameworkFault(new WSApplicationException(typeof(ErrGeneralException), error), context);
        }

        #region IWcfFaultProvider
        public object ConvertExceptionToFaultDetail(System.Exception error, out FaultReason reason, out FaultCode code)
        {
            WSFrameworkFault fault = ConvertExceptionToFault(error);
            // The fault reason is taken from the first item, so ConvertExceptionToFault must
            // produce at least one item.
            WSFrameworkFaultItem mainFault = fault.ItemList[0];
            reason = new FaultReason(mainFault.Message);

            // The SOAP fault code is "Client" when the fault is flagged as a client error,
            // otherwise "Server".
            String faultCodeVal = (fault.IsClientError ? "Client" : "Server");
            code = new FaultCode(faultCodeVal);
            return fault;
        }
        #endregion IWcfFaultProvider
        #region IRestFaultProvider
        IRestFault IRestFaultProvider.ProvideFault(Exception ex, out int httpStatusCode)
        {
            // The status comes from RestTEMPException.HttpCode or HttpException.GetHttpCode when
            // the exception is one of those, and is 500 for every other exception.
            if (ex is RestTEMPException)
            {
                httpStatusCode = ((RestTEMPException)ex).HttpCode;
            }
            else if (ex is System.Web.HttpException)
            {
                httpStatusCode = ((System.Web.HttpException)ex).GetHttpCode();
            }
            else
            {
                httpStatusCode = 500;
            }
            return new TempFaultClasss(ex.GetType().ToString(), ex.ToString());
        }
        #endregion IRestFaultProvider

        /// <summary>
        /// Fault body for REST replies; Msg carries the full exception text, stack trace included,
        /// and ExeptionType the full type name.
        /// </summary>
        public class TempFaultClasss : IRestFault
        {
            public TempFaultClasss()
            {

            }
            public TempFaultClasss(string type, string msg)
            {
                Msg = msg;
                ExeptionType = type;
            }
            public string Msg { get; set; }
            public string ExeptionType { get; set; }
        }
    }
}
