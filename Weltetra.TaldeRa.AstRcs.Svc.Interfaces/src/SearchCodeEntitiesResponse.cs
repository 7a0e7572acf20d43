/*
 * Paged response listing the matching code entity versions with full declarations, plus the page
 * index and page count.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Weltetra.TaldeRa.AstRcs.Svc.Interfaces
{
    [DataContract]
    public class SearchCodeEntitiesResponse : PagedResponse
    {
        [DataMember]
        public List<CodeEntityVersionDto> CodeEntityVersions { get; set; }
    }
}
