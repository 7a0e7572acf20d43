/*
 * Request naming the branch whose queued head changeset is wanted.
 */
using System.Runtime.Serialization;

namespace Weltetra.TaldeRa.AstRcs.Svc.Interfaces
{
    [DataContract]
    public class GetBranchQueuedHeadRequest
    {
        [DataMember]
        public int BranchId { get; set; }
    }
}
