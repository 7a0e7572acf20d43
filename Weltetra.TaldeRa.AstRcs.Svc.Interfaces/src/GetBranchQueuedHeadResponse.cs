/*
 * Response holding the queued head as a full changeset record.
 */
using System.Runtime.Serialization;

namespace Weltetra.TaldeRa.AstRcs.Svc.Interfaces
{
    [DataContract]
    public class GetBranchQueuedHeadResponse
    {
        [DataMember]
        public ChangesetDto Changeset { get; set; }
    }
}
