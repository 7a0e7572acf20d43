/*
 * Response holding the imported head as a full changeset record.
 */
using System.Runtime.Serialization;

namespace Weltetra.TaldeRa.AstRcs.Svc.Interfaces
{
    [DataContract]
    public class GetBranchImportedHeadResponse
    {
        [DataMember]
        public ChangesetDto Changeset { get; set; }
    }
}
