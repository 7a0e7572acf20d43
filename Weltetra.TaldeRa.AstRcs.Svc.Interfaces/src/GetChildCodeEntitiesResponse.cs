/*
 * Paged response listing child code entity versions, with the inherited page index and page count.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Weltetra.TaldeRa.AstRcs.Svc.Interfaces
{
    [DataContract]
    public class GetChildCodeEntitiesResponse : PagedResponse
    {
        [DataMember]
        public List<CodeEntityVersionDto> Versions { get; set; }
    }
}
