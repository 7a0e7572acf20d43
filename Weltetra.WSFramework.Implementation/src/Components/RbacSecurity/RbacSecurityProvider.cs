using System;
using System.Collections.Generic;
using System.Security.Principal;
using System.ServiceModel;
using System.Threading;
using System.Web;

using Components.Weltetra.WSFramework.NG.DataClasses;
using Weltetra.Component.Interfaces;
using Weltetra.WSFramework.Interface;
using Weltetra.WSFramework.IoC;
using Weltetra.WSFramework.Svc;
using Weltetra.WSFramework.Svc.Rest;
using Weltetra.WSFramework.Transaction;

namespace Weltetra.WSFramework.Components.RbacSecurity
{
    /// <summary>
    /// Security provider backed by the RBAC AzStore. The principal is the caller's: the WCF
    /// caller, else the HTTP request's user, else the thread's principal, else the account the
    /// process runs under. Its claims are those the AzStore gives to the roles it is in.
    /// </summary>
    [Component]
    public class RbacSecurityProvider : BaseComponentService, IWsSecurityProvider
    {
        /// <summary>
        /// Call-context key of the system principal set by ImpersonateSystemAccount.
        /// </summary>
        private const string SystemPrincipalKey = "RbacSecurityProvider.SystemPrincipal";

        private RbacAzStore mAzStore;
        private WindowsPrincipal mProcessPrincipal;

        protected override void OnStartService()
        {
            // GetRoles, which the principals need, is not part of IRbacAzStore.
            mAzStore = (RbacAzStore)ComponentRegistryStorage.Instance.GetService<IRbacAzStore>();
            mProcessPrincipal = new WindowsPrincipal(WindowsIdentity.GetCurrent());
        }

        protected override void OnStopService()
        {
            mAzStore = null;
            mProcessPrincipal = null;
        }

        /// <summary>
        /// A new principal on each call, so roles added in one transaction context stay there;
        /// while the system account is impersonated, the system principal.
        /// </summary>
        public IWsPrincipal CurrentPrincipal
        {
            get
            {
                CheckStarted();
                var systemPrincipal = CallContextManager.GetData(SystemPrincipalKey) as IWsPrincipal;
                if (null != systemPrincipal)
                {
                    return systemPrincipal;
                }

                IPrincipal caller = GetCallerPrincipal();
                if (null == caller)
                {
                    return CreateProcessPrincipal();
                }
                return new RbacPrincipal(caller, new RbacIdentity(caller.Identity, null), mAzStore);
            }
        }

        void IWsSecurityProvider.ImpersonateSystemAccount()
        {
            // The timer and job envelopes keep it for the rest of their call.
            ImpersonateSystemAccount();
        }

        /// <summary>
        /// Makes the system account (the account the process runs under) the current principal
        /// for the rest of the call, as CallContextManager keeps it: the WCF operation, the HTTP
        /// request or the thread. Disposing the result puts back what was there before.
        /// </summary>
        public IDisposable ImpersonateSystemAccount()
        {
            CheckStarted();
            object previous = CallContextManager.GetData(SystemPrincipalKey);
            CallContextManager.SetData(SystemPrincipalKey, CreateProcessPrincipal());
            return new Impersonation(previous);
        }

        /// <summary>
        /// The AzStore maps roles to claims, not users to roles: a principal is asked whether it is
        /// in a role, and there is no list of users to ask.
        /// </summary>
        public IList<IWsIdentity> GetUsersInRole(Type role, params Object[] constraints)
        {
            throw new NotSupportedException("The AzStore holds no users; role membership is known only for the current principal");
        }

        /// <summary>
        /// Id of the identity in AAM.T_PRINCIPAL, looked up by SID and name through
        /// AAM.SP_GET_PRINCIPAL_ID in the transaction context of the current call (which needs a
        /// transaction scope). Null when AAM does not know the principal yet;
        /// WSTransactionService.InitServiceContext registers it.
        /// </summary>
        public int? GetPrincipalId(IWsIdentity identity)
        {
            if (null == identity)
            {
                throw new ArgumentNullException("identity");
            }

            int? principalId;
            WSTransactionContext.GetTransactionContext().GetDataContext<WeltetraWSFrameworkNGDataContext>()
                .SpGetPrincipalIdAAM(identity.Sid, identity.Name, out principalId);
            return principalId;
        }

        private RbacPrincipal CreateProcessPrincipal()
        {
            // WindowsIdentity.Name is the bare user name under Mono, so the name is built the
            // Windows way.
            string name = string.Format("{0}\\{1}", Environment.UserDomainName, Environment.UserName);
            return new RbacPrincipal(mProcessPrincipal, new RbacIdentity(mProcessPrincipal.Identity, name), mAzStore);
        }

        /// <summary>
        /// Null when no authenticated caller is found.
        /// </summary>
        private static IPrincipal GetCallerPrincipal()
        {
            IPrincipal threadPrincipal = Thread.CurrentPrincipal;

            ServiceSecurityContext wcfSecurity = null != OperationContext.Current ? ServiceSecurityContext.Current : null;
            if (null != wcfSecurity && !wcfSecurity.IsAnonymous)
            {
                // WCF puts the caller's principal, with its roles, on the thread
                // (PrincipalPermissionMode); otherwise the caller has no roles.
                if (IsAuthenticated(threadPrincipal) && threadPrincipal.Identity.Name == wcfSecurity.PrimaryIdentity.Name)
                {
                    return threadPrincipal;
                }
                return new GenericPrincipal(wcfSecurity.PrimaryIdentity, null);
            }

            if (null != HttpContext.Current && IsAuthenticated(HttpContext.Current.User))
            {
                return HttpContext.Current.User;
            }

            return IsAuthenticated(threadPrincipal) ? threadPrincipal : null;
        }

        private static bool IsAuthenticated(IPrincipal principal)
        {
            return null != principal && null != principal.Identity && principal.Identity.IsAuthenticated;
        }

        /// <summary>
        /// Puts back the call context's earlier system principal (or none) once.
        /// </summary>
        private sealed class Impersonation : IDisposable
        {
            private object mPrevious;
            private bool mDisposed;

            public Impersonation(object previous)
            {
                mPrevious = previous;
            }

            public void Dispose()
            {
                if (!mDisposed)
                {
                    CallContextManager.SetData(SystemPrincipalKey, mPrevious);
                    mDisposed = true;
                }
            }
        }
    }
}
