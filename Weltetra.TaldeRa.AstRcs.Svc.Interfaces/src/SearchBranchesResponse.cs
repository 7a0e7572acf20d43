/*
 * Paged response listing the matching branch records, with the page index and page count.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Weltetra.TaldeRa.AstRcs.Svc.Interfaces
{
    [DataContract]
    public class SearchBranchesResponse : PagedResponse
    {
        [DataMember]
        public List<BranchDto> Branches { get; set; }
    }
}
