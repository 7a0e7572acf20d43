/*
 * Paged request for light type entity results within one changeset.
 */
using System.Runtime.Serialization;

namespace Weltetra.TaldeRa.AstRcs.Svc.Interfaces
{
    [DataContract]
    public class SearchTypeCodeEntitiesLightRequest : PagedRequest
    {
        [DataMember]
        public int ChangesetId { get; set; }
    }
}
