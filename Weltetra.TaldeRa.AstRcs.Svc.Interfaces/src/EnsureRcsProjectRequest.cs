/*
 * Request identifying a project by its URL within the server given by RcsServerId.
 */
using System.Runtime.Serialization;

namespace Weltetra.TaldeRa.AstRcs.Svc.Interfaces
{
    [DataContract]
    public class EnsureRcsProjectRequest
    {
        [DataMember]
        public string Url { get; set; }

        [DataMember]
        public int RcsServerId { get; set; }
    }
}
