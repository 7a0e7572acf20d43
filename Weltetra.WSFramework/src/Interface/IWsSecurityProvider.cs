/*
 * Gives the current principal, switches to the system account, and lists the user identities in a
 * role type, filtered by optional constraints.
 */
using System;
using System.Collections.Generic;
using Weltetra.WSFramework.Interface;

namespace Weltetra.WSFramework.Interface
{
    /// <summary>
    /// Contract of security service
    /// </summary>
    public interface IWsSecurityProvider
    {
        IWsPrincipal CurrentPrincipal { get; }

        void ImpersonateSystemAccount();

        IList<IWsIdentity> GetUsersInRole(Type role, params Object[] constraints);
    }
}
