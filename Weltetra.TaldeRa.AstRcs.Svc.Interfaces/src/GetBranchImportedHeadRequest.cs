/*
 * Request naming the branch whose imported head changeset is wanted.
 */
using System.Runtime.Serialization;

namespace Weltetra.TaldeRa.AstRcs.Svc.Interfaces
{
    [DataContract]
    public class GetBranchImportedHeadRequest
    {
        [DataMember]
        public int BranchId { get; set; }
    }
}
