/*
 * Request naming one user by its numeric id.
 */
using System.Runtime.Serialization;

namespace Weltetra.TaldeRa.AstRcs.Svc.Interfaces
{
    [DataContract]
    public class GetUserRequest
    {
        [DataMember]
        public int UserId { get; set; }
    }
}
