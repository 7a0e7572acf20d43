/*
 * Response carrying the numeric id of the ensured server.
 */
using System.Runtime.Serialization;

namespace Weltetra.TaldeRa.AstRcs.Svc.Interfaces
{
    [DataContract]
    public class EnsureRcsServerResponse
    {
        [DataMember]
        public int RcsServerId { get; set; }
    }
}
