/*
 * Paged file search within one required changeset, optionally narrowed by a UrlStart string and a
 * nullable entity id.
 */
using System.Runtime.Serialization;

namespace Weltetra.TaldeRa.AstRcs.Svc.Interfaces
{
    [DataContract]
    public class SearchFilesRequest : PagedRequest
    {
        [DataMember]
        public int ChangesetId { get; set; }

        [DataMember]
        public string UrlStart { get; set; }

        [DataMember]
        public int? EntityId { get; set; }
    }
}
