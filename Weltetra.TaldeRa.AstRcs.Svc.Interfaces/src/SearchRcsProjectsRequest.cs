/*
 * Paged project search by URL text and an optional server id, which may be null.
 */
using System.Runtime.Serialization;

namespace Weltetra.TaldeRa.AstRcs.Svc.Interfaces
{
    [DataContract]
    public class SearchRcsProjectsRequest : PagedRequest
    {
        [DataMember]
        public string Url { get; set; }

        [DataMember]
        public int? RcsServerId { get; set; }
    }
}
