/*
 * Builds the description of a REST service type from its cached meta info: the base route from its
 * RestServiceAttribute, one operation description for each method carrying a
 * RestOperationAttribute, and the fault provider from the component registry. Once these are set,
 * it runs every RestServiceBehaviorAttribute on the type. Those behaviors may add operation
 * inspectors or set the fault provider, and the inspector collection hands this description to
 * each inspector as it is added.
 */
using System;
using System.Collections.Generic;
using Weltetra.Component.Interfaces;
using Weltetra.WSFramework.Attributes;
using Weltetra.WSFramework.Interface;
using Weltetra.WSFramework.IoC;

namespace Weltetra.WSFramework.Svc.Rest
{
    public class RestServiceDesc : IRestServiceDesc
    {
        public Type ServiceType { get; private set; }
        public string BaseRoute { get; private set; }
        public RestServiceOperationDescCollection Operations { get; private set; }
        public IRestFaultProvider FaultProvider { get; set; }
        public RestOperationInspectorCollection OperationInpsectors { get; private set; }
        public ITypeMetaInfo MetaInfo { get; private set; }

        public RestServiceDesc(Type svcType)
        {
            if (null == svcType) { throw new ArgumentNullException("svcType"); }

            IComponentRegistry ioc = ComponentRegistryStorage.Instance;
            IWSMetaInfoCacheService wsMetaInfoCache = ioc.GetService<IWSMetaInfoCacheService>();

            this.ServiceType = svcType;
            this.MetaInfo = wsMetaInfoCache.GetMetaInfo(svcType);

            var restServiceAttribute = MetaInfo.GetAttribute<RestServiceAttribute>();
            // Example: a base route of " /api/orders/ " becomes "api/orders".
            this.BaseRoute = restServiceAttribute.BaseRoute.Trim().Trim('/');
            this.Operations = new RestServiceOperationDescCollection(GetServiceMethods(svcType, MetaInfo, restServiceAttribute));

            this.FaultProvider = ioc.GetComponent<IRestFaultProvider>();
            this.OperationInpsectors = new RestOperationInspectorCollection();
            // Each inspector learns the service's operations as it is added; the service's behaviors
            // (e.g. WsCommonServiceBehavior) then add their inspectors and fault provider.
            this.OperationInpsectors.ItemAdded += (collection, inspector) => inspector.OnSubscribe(this);
            // The true argument includes behavior attributes inherited from base types. This step
            // runs last, so the handler above is already attached when behaviors add inspectors.
            foreach (RestServiceBehaviorAttribute behavior in svcType.GetCustomAttributes(typeof(RestServiceBehaviorAttribute), true))
            {
                behavior.OnServiceInit(this);
            }
        }

        /// <summary>
        /// Virtual, so a subclass can change which methods become operations. Methods without a
        /// RestOperationAttribute are skipped, and the result keeps the order of
        /// svcMetaInfo.Methods.
        /// </summary>
        protected virtual IList<IRestServiceOperationDesc> GetServiceMethods(Type serviceType, ITypeMetaInfo svcMetaInfo, RestServiceAttribute restServiceAttribute)
        {
            if (null == serviceType)
                throw new ArgumentNullException("serviceType");
            if (null == svcMetaInfo)
                throw new ArgumentNullException("svcMetaInfo");
            if (null == restServiceAttribute)
                throw new ArgumentNullException("restServiceAttribute");

            RestContentTypeCollection defaultProduces = null;
            if (!string.IsNullOrEmpty(restServiceAttribute.Produces))
            {
                // This single collection is given to every operation that declares no Produces of
                // its own, so those operations share it.
                defaultProduces = new RestContentTypeCollection(restServiceAttribute.Produces);
            }

            // The service-level transaction attribute, or null, is passed to each operation as the
            // fallback for its own.
            var restTransactionScopeAttribute = svcMetaInfo.GetAttribute<RestTransactionScopeAttribute>((RestTransactionScopeAttribute)null);

            var serviceOperations = new List<IRestServiceOperationDesc>();
            foreach (IMethodMetaInfo methodMetaInfo in svcMetaInfo.Methods)
            {
                var restOperationAttribute = methodMetaInfo.GetAttribute<RestOperationAttribute>((RestOperationAttribute)null);
                if (null != restOperationAttribute)
                {
                    serviceOperations.Add(CreateOperationDesc(methodMetaInfo, defaultProduces, restTransactionScopeAttribute));
                }
            }
            return  serviceOperations;
        }

        /// <summary>
        /// A subclass can override this to supply its own operation description type.
        /// </summary>
        protected virtual IRestServiceOperationDesc CreateOperationDesc(IMethodMetaInfo method, RestContentTypeCollection defaultProduces, RestTransactionScopeAttribute restTransactionScopeAttribute)
        {
            return new RestServiceOperationDesc(method, defaultProduces, restTransactionScopeAttribute);
        }
    }
}
