/*
 * Paged response listing the matching project records, with the page index and page count.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Weltetra.TaldeRa.AstRcs.Svc.Interfaces
{
    [DataContract]
    public class SearchRcsProjectsResponse : PagedResponse
    {
        [DataMember]
        public List<RcsProjectDto> RcsProjects { get; set; }
    }
}
