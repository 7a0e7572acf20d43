/*
 * Describes one REST operation from a method's meta info. It takes the route and HTTP method from
 * the method's RestOperationAttribute, checks the request and response types against IRestData,
 * and creates an invoker for the method. It also sets the content types the operation produces and
 * optional transaction options. The constructor throws ArgumentException when the signature
 * doesn't fit, so a bad operation fails while the service description is being built.
 */
using System;
using System.Reflection;
using System.Transactions;
using Weltetra.Component.Interfaces;
using Weltetra.WSFramework.Attributes;
using Weltetra.WSFramework.Interface;

namespace Weltetra.WSFramework.Svc.Rest
{
    public class RestServiceOperationDesc : IRestServiceOperationDesc
    {
        public string RelativeRoute { get; private set; }
        public string HttpMethod { get; private set; }
        public IMethodMetaInfo MetaInfo { get; private set; }
        public MethodInfo MethodInfo { get; private set; }
        public Type RequestType { get; private set; }
        public Type ResponseType { get; private set; }
        public IRestMethodInvoker Invoker { get; set; }
        public TransactionOptions? TransactionOptions { get; set; }
        public RestContentTypeCollection Produces { get; set; }

        public RestServiceOperationDesc(IMethodMetaInfo method, RestContentTypeCollection defaultProduces, RestTransactionScopeAttribute restTransactionScopeAttribute)
        {
            if (null == method) { throw new ArgumentNullException("method"); }

            var restOperationAttribute = method.GetAttribute<RestOperationAttribute>();
            // A null route becomes empty; "/orders/{id}/" becomes "orders/{id}".
            this.RelativeRoute = (restOperationAttribute.Route ?? "").Trim().Trim('/');
            this.HttpMethod = restOperationAttribute.HttpMethod;
            this.MetaInfo = method;
            this.MethodInfo = (MethodInfo)method.DeclaringMember;

            var mi = MethodInfo.GetParameters();
            // The method must take exactly one input parameter whose type implements IRestData;
            // out parameters are rejected.
            if (mi == null || mi.Length != 1 || mi[0].IsRetval || mi[0].IsOut || !typeof(IRestData).IsAssignableFrom(mi[0].ParameterType))
            {
                throw new ArgumentException(
                    string.Format("Service method '{0}' in type '{1}' must have exactly one parameter, which must implement '{2}'",
                    MethodInfo.Name, MethodInfo.DeclaringType.Name, typeof(IRestData).Name));
            }
            // Only void passes this test, and a void method gets a null ResponseType.
            if (typeof(void).IsAssignableFrom(MethodInfo.ReturnType))
            {
                ResponseType = null;
            }
            else if (typeof(IRestData).IsAssignableFrom(MethodInfo.ReturnType))
            {
                ResponseType = MethodInfo.ReturnType;
            }
            else
            {
                throw new ArgumentException(
                    string.Format("Service method '{0}' in type '{1}' must have '{2}' return type",
                    MethodInfo.Name, MethodInfo.DeclaringType.Name, typeof(IRestData).Name));
            }
            RequestType = mi[0].ParameterType;

            // Created only after the signature checks pass; subclasses can supply another invoker
            // through CreateInvoker.
            Invoker = CreateInvoker(method);

            // An operation's own Produces wins over the service default; with neither, Produces
            // stays null.
            if (!string.IsNullOrEmpty(restOperationAttribute.Produces))
            {
                Produces = new RestContentTypeCollection(restOperationAttribute.Produces);
            }
            else if (defaultProduces != null)
            {
                Produces = defaultProduces;
            }

            // The method's own attribute takes precedence, and the service-level attribute is
            // passed as the fallback value.
            restTransactionScopeAttribute = method.GetAttribute<RestTransactionScopeAttribute>(restTransactionScopeAttribute);
            if (restTransactionScopeAttribute != null)
            {
                // An empty timeout maps to TimeSpan.MaxValue. Otherwise TimeSpan.Parse reads it,
                // so "00:00:30" gives 30 seconds and a string it cannot parse throws
                // FormatException.
                this.TransactionOptions = new TransactionOptions
                {
                    IsolationLevel = restTransactionScopeAttribute.TransactionIsolationLevel,
                    Timeout = string.IsNullOrEmpty(restTransactionScopeAttribute.TransactionTimeout) ? TimeSpan.MaxValue : TimeSpan.Parse(restTransactionScopeAttribute.TransactionTimeout)
                };
            }
        }

        protected virtual IRestMethodInvoker CreateInvoker(IMethodMetaInfo method)
        {
            if (null == method)
                throw new ArgumentNullException("method");

            MethodInfo mi = (MethodInfo)method.DeclaringMember;
            return new RestMethodInvoker(mi);
        }
    }
}
