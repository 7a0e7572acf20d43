/*
 * Paged code entity search. The file version, changeset, name, entity id and entity type filters
 * are all nullable, so any of them may be omitted.
 */
using System.Runtime.Serialization;

namespace Weltetra.TaldeRa.AstRcs.Svc.Interfaces
{
    [DataContract]
    public class SearchCodeEntitiesRequest : PagedRequest
    {
        [DataMember]
        public int? FileVersionId { get; set; }

        [DataMember]
        public int? ChangesetId { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public int? EntityId { get; set; }

        [DataMember]
        public EntityType? EntityType { get; set; }
    }
}
