using System;
using System.Security.Principal;

using Weltetra.WSFramework.Interface;

namespace Weltetra.WSFramework.Components.RbacSecurity
{
    /// <summary>
    /// Identity of a caller as the framework sees it: the name and SID go to the transaction
    /// context (CurrentUser, CurrentUserSid) and to AAM.T_PRINCIPAL.
    /// </summary>
    public class RbacIdentity : IWsIdentity
    {
        private IIdentity mIdentity;
        private string mName;

        /// <param name="identity">Identity the caller was authenticated with.</param>
        /// <param name="name">Name to use instead of the identity's own; null keeps it.</param>
        public RbacIdentity(IIdentity identity, string name)
        {
            if (null == identity)
            {
                throw new ArgumentNullException("identity");
            }

            mIdentity = identity;
            mName = name ?? identity.Name;
            Sid = GetSid(identity);
        }

        public string Name
        {
            get { return mName; }
        }

        public string AuthenticationType
        {
            get { return mIdentity.AuthenticationType; }
        }

        public bool IsAuthenticated
        {
            get { return mIdentity.IsAuthenticated; }
        }

        /// <summary>
        /// SID of a Windows account; null for other identities and under Mono.
        /// </summary>
        public string Sid
        {
            get;
            private set;
        }

        // Neither the AzStore nor AAM (SP_GET_USER_INFO returns only the principal id) holds
        // contact details, so these stay empty.
        public string FirstName
        {
            get { return null; }
        }

        public string Surname
        {
            get { return null; }
        }

        public string Email
        {
            get { return null; }
        }

        public string Phone
        {
            get { return null; }
        }

        public override string ToString()
        {
            return mName;
        }

        private static string GetSid(IIdentity identity)
        {
            var windowsIdentity = identity as WindowsIdentity;
            if (null == windowsIdentity)
            {
                return null;
            }

            try
            {
                return null == windowsIdentity.User ? null : windowsIdentity.User.Value;
            }
            catch (NotImplementedException)
            {
                // Mono implements no account SIDs (WindowsIdentity.User throws).
                return null;
            }
        }
    }
}
