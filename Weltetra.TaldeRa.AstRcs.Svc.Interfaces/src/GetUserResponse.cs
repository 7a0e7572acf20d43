/*
 * Response carrying the user record for the requested id.
 */
using System.Runtime.Serialization;

namespace Weltetra.TaldeRa.AstRcs.Svc.Interfaces
{
    [DataContract]
    public class GetUserResponse
    {
        [DataMember]
        public UserDto User { get; set; }
    }
}
