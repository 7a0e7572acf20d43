/*
 * Paged request for the child code entities of one entity version.
 */
using System.Runtime.Serialization;

namespace Weltetra.TaldeRa.AstRcs.Svc.Interfaces
{
    [DataContract]
    public class GetChildCodeEntitiesRequest : PagedRequest
    {
        [DataMember]
        public int VersionId { get; set; }
    }
}
