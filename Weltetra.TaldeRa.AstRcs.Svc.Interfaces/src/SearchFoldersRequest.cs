/*
 * Paged folder search within one changeset, filtered by a Url string.
 */
using System.Runtime.Serialization;

namespace Weltetra.TaldeRa.AstRcs.Svc.Interfaces
{
    [DataContract]
    public class SearchFoldersRequest : PagedRequest
    {
        [DataMember]
        public int ChangesetId { get; set; }

        [DataMember]
        public string Url { get; set; }
    }
}
