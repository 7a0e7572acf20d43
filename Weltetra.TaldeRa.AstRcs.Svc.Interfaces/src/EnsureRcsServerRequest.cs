/*
 * Request identifying a server by its URL, with the server type passed as free text.
 */
using System.Runtime.Serialization;

namespace Weltetra.TaldeRa.AstRcs.Svc.Interfaces
{
    [DataContract]
    public class EnsureRcsServerRequest
    {
        [DataMember]
        public string Url { get; set; }

        [DataMember]
        public string RcsServerType { get; set; }
    }
}
