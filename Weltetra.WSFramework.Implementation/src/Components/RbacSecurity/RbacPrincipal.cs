using System;
using System.Collections.Generic;
using System.Security.Principal;

using Weltetra.WSFramework.Exceptions;
using Weltetra.WSFramework.Interface;

namespace Weltetra.WSFramework.Components.RbacSecurity
{
    /// <summary>
    /// Principal of one call. Its roles are the AzStore roles its underlying principal is in
    /// (IsInRole, e.g. Windows groups) plus the roles added during the call; its claims are the
    /// ones the AzStore gives to these roles.
    /// </summary>
    public class RbacPrincipal : IWsPrincipal
    {
        private IPrincipal mPrincipal;
        private RbacIdentity mIdentity;
        private RbacAzStore mAzStore;
        private List<string> mAddedRoles = new List<string>();
        /// <summary>
        /// Worked out on first use; AddRole and Reset drop them.
        /// </summary>
        private List<string> mRoles;
        private HashSet<string> mClaims;

        public RbacPrincipal(IPrincipal principal, RbacIdentity identity, RbacAzStore azStore)
        {
            if (null == principal)
            {
                throw new ArgumentNullException("principal");
            }
            if (null == identity)
            {
                throw new ArgumentNullException("identity");
            }
            if (null == azStore)
            {
                throw new ArgumentNullException("azStore");
            }

            mPrincipal = principal;
            mIdentity = identity;
            mAzStore = azStore;
        }

        public IIdentity Identity
        {
            get { return mIdentity; }
        }

        public IWsIdentity WsIdentity
        {
            get { return mIdentity; }
        }

        /// <summary>
        /// True for a role added during the call or one the underlying principal is in.
        /// </summary>
        public bool IsInRole(string role)
        {
            return mAddedRoles.Contains(role) || mPrincipal.IsInRole(role);
        }

        /// <summary>
        /// Adds a role for the rest of the call (WSTransactionContext.AddRole adds the claim of a
        /// secured object type); the AzStore's claims of that role come with it.
        /// </summary>
        public void AddRole(string role)
        {
            if (!mAddedRoles.Contains(role))
            {
                mAddedRoles.Add(role);
                mRoles = null;
                mClaims = null;
            }
        }

        public IList<string> GetRoles()
        {
            return new List<string>(EnsureRoles());
        }

        public IList<string> GetClaims()
        {
            return new List<string>(EnsureClaims());
        }

        /// <summary>
        /// A claim the AzStore does not know is held by no one.
        /// </summary>
        public bool HasClaim(string claim)
        {
            return EnsureClaims().Contains(claim);
        }

        /// <summary>
        /// Throws WSSecurityException (UnauthorizedForClaim) unless the principal holds the claim.
        /// </summary>
        public void CheckClaim(string claim)
        {
            if (!HasClaim(claim))
            {
                throw new WSSecurityException(typeof(Exceptions.Properties.WSInfrastructureError.UnauthorizedForClaim), claim);
            }
        }

        /// <summary>
        /// Drops the roles added during the call; roles and claims are worked out again on next
        /// use.
        /// </summary>
        public void Reset()
        {
            mAddedRoles.Clear();
            mRoles = null;
            mClaims = null;
        }

        public override string ToString()
        {
            return mIdentity.Name;
        }

        private List<string> EnsureRoles()
        {
            if (null == mRoles)
            {
                var roles = new List<string>();
                foreach (var role in mAzStore.GetRoles())
                {
                    if (mPrincipal.IsInRole(role))
                    {
                        roles.Add(role);
                    }
                }
                foreach (var role in mAddedRoles)
                {
                    if (!roles.Contains(role))
                    {
                        roles.Add(role);
                    }
                }
                mRoles = roles;
            }

            return mRoles;
        }

        private HashSet<string> EnsureClaims()
        {
            if (null == mClaims)
            {
                mClaims = new HashSet<string>(mAzStore.GetClaims(EnsureRoles()));
            }

            return mClaims;
        }
    }
}
