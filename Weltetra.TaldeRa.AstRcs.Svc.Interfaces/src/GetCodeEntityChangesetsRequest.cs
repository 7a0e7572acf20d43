/*
 * Request for the changesets of one code entity, with a boolean IncludeDeletitions option.
 */
using System.Runtime.Serialization;

namespace Weltetra.TaldeRa.AstRcs.Svc.Interfaces
{
    [DataContract]
    public class GetCodeEntityChangesetsRequest
    {
        [DataMember]
        public int EntityId { get; set; }

        [DataMember]
        public bool IncludeDeletitions { get; set; }
    }
}
