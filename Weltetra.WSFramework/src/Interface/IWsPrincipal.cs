using System.Collections.Generic;
using System.Security.Principal;
using Weltetra.WSFramework.Interface;

namespace Weltetra.WSFramework.Interface
{
    /// <summary>
    /// Contract of custom WS user principal object used through systems
    /// </summary>
    public interface IWsPrincipal : IPrincipal
    {
        /// <summary>
        /// Principal that carries roles and claims.
        /// </summary>
        IWsIdentity WsIdentity { get; }

        void AddRole(string role);

        IList<string> GetClaims();

        IList<string> GetRoles();

        bool HasClaim(string claim);

        /// <summary>
        /// CheckClaim stands beside HasClaim, which returns a bool.
        /// </summary>
        void CheckClaim(string claim);

        void Reset();
    }
}
