/*
 * Paged changeset search within one project. The creation time bounds, committer id and RCS
 * changeset id are optional filters, and each may be null.
 */
using System;
using System.Runtime.Serialization;

namespace Weltetra.TaldeRa.AstRcs.Svc.Interfaces
{
    [DataContract]
    public class SearchChangesetsRequest : PagedRequest
    {
        [DataMember]
        public int RcsProjectId { get; set; }

        [DataMember]
        public DateTime? CreatedFrom { get; set; }

        [DataMember]
        public DateTime? CreatedTo { get; set; }

        [DataMember]
        public int? CommitterId { get; set; }

        [DataMember]
        public string ChangesetIdInRcs { get; set; }
    }
}
