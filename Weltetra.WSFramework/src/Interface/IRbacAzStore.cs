/*
 * Service contract for role and claim lookups: checks claim ownership for one role or a set of
 * roles, lists the claims of roles, and lists the roles of a claim.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Weltetra.Component.Interfaces;

namespace Weltetra.WSFramework.Interface
{
    public interface IRbacAzStore: IService
    {
        bool GetClaimOwnership(string claim, IEnumerable<string> roles);

        bool GetClaimOwnership(string claim, string role);

        IList<string> GetClaims(IEnumerable<string> roles);

        IList<string> GetClaims(string role);

        ReadOnlyCollection<string> GetClaimRoles(string claim);
    }
}
