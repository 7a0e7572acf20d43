/*
 * Paged request asking for the project of a given changeset.
 */
using System.Runtime.Serialization;

namespace Weltetra.TaldeRa.AstRcs.Svc.Interfaces
{
    [DataContract]
    public class GetChangesetRcsProjectRequest : PagedRequest
    {
        [DataMember]
        public int ChangesetId { get; set; }
    }
}
