using System;
using System.Reflection;
using System.Runtime.ExceptionServices;
using Weltetra.WSFramework.Interface;

namespace Weltetra.WSFramework.Svc.Rest
{
    /// <summary>
    /// Invokes a service operation by reflection: the request is its one parameter, its return
    /// value (null for void) the response.
    /// </summary>
    public class RestMethodInvoker : IRestMethodInvoker
    {
        private readonly MethodInfo mMethodInfo;

        public RestMethodInvoker(MethodInfo methodInfo)
        {
            if (null == methodInfo)
                throw new ArgumentNullException("methodInfo");
            mMethodInfo = methodInfo;
        }

        public IRestData Execute(IRestServiceDesc serviceDesc, IRestServiceOperationDesc method, IRestService service, IRestData request)
        {
            try
            {
                return (IRestData)mMethodInfo.Invoke(service, new object[] { request });
            }
            catch (TargetInvocationException ex)
            {
                // The operation's own exception goes on to the fault provider.
                ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                throw;
            }
        }
    }
}
