/*
 * Paged response listing the matching changeset records, with the page index and page count.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Weltetra.TaldeRa.AstRcs.Svc.Interfaces
{
    [DataContract]
    public class SearchChangesetsResponse : PagedResponse
    {
        [DataMember]
        public List<ChangesetDto> Changesets { get; set; }
    }
}
