using System.Security.Principal;

namespace Weltetra.WSFramework.Interface
{
    /// <summary>
    /// Contract of custom WS user identity object used through systems
    /// </summary>
    public interface IWsIdentity : IIdentity
    {        
        /// <summary>
        /// Extends IIdentity with a SID and contact details.
        /// </summary>
        string Sid { get; }

        string FirstName { get; }

        string Surname { get; }

        string Email { get; }

        string Phone { get; }
    }
}
