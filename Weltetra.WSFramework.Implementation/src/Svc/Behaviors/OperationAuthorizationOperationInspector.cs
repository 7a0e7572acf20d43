/*
 * Checks a security claim before WCF or REST service operations run. During subscription each
 * operation's MethodInfo is mapped to its WSSecuredObjectAttribute, or to null when it has none.
 * The WCF role reads the attribute by reflection and the REST role reads it from the operation's
 * meta info. When an operation starts, the cached attribute is looked up and, if one is present,
 * its claim is checked against the current principal from the registered IWsSecurityProvider.
 * OnSubscribe must therefore have covered an operation before its OnStart runs. The success and
 * fault hooks do nothing.
 */
namespace Weltetra.WSFramework.Svc.Behaviors
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.ServiceModel;
    using System.ServiceModel.Dispatcher;

    using Weltetra.Component.Interfaces;
    using Weltetra.WSFramework.Attributes;
    using Weltetra.WSFramework.Interface;
    using Weltetra.WSFramework.IoC;

    /// <summary> Defines a WCF operation inspector for Security Claims checking.
    /// </summary>
    [Component]
    public class OperationAuthorizationOperationInspector : 
        IWcfOperationInspector, IRestOperationInspector, IWcfOperationAuthorizationOperationInspector, 
        IRestOperationAuthorizationOperationInspector
    {
        /// <summary> Cache of the service operations with <see cref="WSSecuredObjectAttribute"/>.
        /// </summary>
        private Dictionary<MethodInfo, WSSecuredObjectAttribute> mSecuredOperationAtts
            = new Dictionary<MethodInfo, WSSecuredObjectAttribute>();

        #region IWcfOperationInspector implementation

        #region Priority

        ///<summary> <see cref = "IWcfOperationInspector.Priority"/></summary>
        int IWcfOperationInspector.Priority
        {
            get 
            { 
                // Both the WCF and the REST role report this same
                // DefaultPriorities.OpAuthorizationInsp value.
                return DefaultPriorities.OpAuthorizationInsp; 
            }
        }
        #endregion Priority
        #region OnStart

        ///<summary> <see cref = "IWcfOperationInspector.OnStart"/></summary>
        void IWcfOperationInspector.OnStart(MethodInfo serviceOperation, object req, string requestMessageBody)
        {
            // Get operation security claim attribute
            var attSecured = mSecuredOperationAtts[serviceOperation];
			// A null entry marks an operation that was subscribed but has no
			// WSSecuredObjectAttribute, so it runs without a claim check. An operation that was
			// never subscribed has no entry at all, and the indexer above throws
			// KeyNotFoundException.
			if (attSecured != null)
			{
				// The security provider is resolved from the component registry on every call, and
				// the claim is checked against the principal of the current request rather than
				// one captured at subscription.
				ComponentRegistryStorage.Instance.GetService<IWsSecurityProvider>().CurrentPrincipal.CheckClaim(attSecured.Claim);
			}
        }

        #endregion OnStart
        #region OnSuccessfulEnd

        ///<summary> <see cref = "IWcfOperationInspector.OnSuccessfulEnd"/></summary>
        void IWcfOperationInspector.OnSuccessfulEnd(MethodInfo serviceOperation, object reply, string replyMessageBody)
        {
        }

        #endregion OnSuccessfulEnd
        #region OnFault

        ///<summary> <see cref = "IWcfOperationInspector.OnFault"/></summary>
        void IWcfOperationInspector.OnFault(MethodInfo serviceOperation, Exception ex, string faultMessageBody)
        {
        }

        #endregion OnFault
        #region OnSubscribe

        ///<summary> <see cref = "IWcfOperationInspector.OnSubscribe"/></summary>
        void IWcfOperationInspector.OnSubscribe(Type contractType, IList<MethodInfo> serviceOperations)
        {
            // One dictionary serves both WCF and REST, so a method subscribed through both
            // interfaces keeps the entry from its latest subscription.
            foreach (var method in serviceOperations)
            {
                // Passing true also finds the attribute when it is declared on an overridden base
                // method; when several are returned, only the first is used.
                var attributes =
                    method.GetCustomAttributes(typeof(WSSecuredObjectAttribute), true);
                if (attributes != null && attributes.Length > 0)
                {
                    // Assignment through the indexer overwrites any earlier entry, so subscribing
                    // the same method again replaces its entry instead of throwing.
                    mSecuredOperationAtts[method] = (WSSecuredObjectAttribute)attributes[0];
                }
                else
                {
                    // Null is stored rather than the method being skipped, so OnStart still finds
                    // a key for operations without the attribute.
                    mSecuredOperationAtts[method] = null;
                }
            }
        }

        #endregion OnSubscribe
        #endregion IWcfOperationInspector implementation

        #region IRestOperationInspector implementation

        #region Priority

        ///<summary> <see cref = "IRestOperationInspector.Priority"/></summary>
        int IRestOperationInspector.Priority
        {
            get 
            { 
                return DefaultPriorities.OpAuthorizationInsp; 
            }
        }
        #endregion Priority
        #region OnStart

        ///<summary> <see cref = "IRestOperationInspector.OnStart"/></summary>
        void IRestOperationInspector.OnStart(
            IRestServiceOperationDesc serviceOperation, object input, string requestContent, string xmlRequestMsg)
        {
            // Get operation security claim attribute
           var attSecured = mSecuredOperationAtts[serviceOperation.MethodInfo];
			// REST operations are looked up by their MethodInfo, the same key OnSubscribe stored,
			// so an operation missing from the cache throws KeyNotFoundException here before any
			// claim is checked.
			if (attSecured != null)
			{
				ComponentRegistryStorage.Instance.GetService<IWsSecurityProvider>().CurrentPrincipal.CheckClaim(attSecured.Claim);
			}
        }

        #endregion OnStart
        #region OnSuccessfulEnd

        ///<summary> <see cref = "IRestOperationInspector.OnSuccessfulEnd"/></summary>
        void IRestOperationInspector.OnSuccessfulEnd(
            IRestServiceOperationDesc serviceOperation, object output, string replyContent, string xmlReplyMsg)
        {
        }

        #endregion OnSuccessfulEnd
        #region OnFault

        ///<summary> <see cref = "IRestOperationInspector.OnFault"/></summary>
        void IRestOperationInspector.OnFault(
            IRestServiceOperationDesc serviceOperation, Exception ex, string replyContent, string xmlReplyMsg)
        {
        }

        #endregion OnFault
        #region OnSubscribe

        ///<summary> <see cref = "IRestOperationInspector.OnSubscribe"/></summary>
        void IRestOperationInspector.OnSubscribe(IRestServiceDesc serviceDesc)
        {
            foreach (IRestServiceOperationDesc description in serviceDesc.Operations)
            {
                var method = description.MethodInfo;
                var metaInfo = description.MetaInfo;
                // Get operation security claims attributes
                WSSecuredObjectAttribute attSecured = metaInfo.GetAttribute<WSSecuredObjectAttribute>(null);
                // The meta info's result is stored as is, null included, so every operation of the
                // subscribed REST service gets a key even when it has no attribute.
                mSecuredOperationAtts[method] = attSecured;
            }
        }

        #endregion OnSubscribe
        #endregion IRestOperationInspector implementation
    }
}
