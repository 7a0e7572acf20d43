/*
 * Request naming a branch by its numeric id and a changeset by its string id in the RCS.
 */
using System.Runtime.Serialization;

namespace Weltetra.TaldeRa.AstRcs.Svc.Interfaces
{
    [DataContract]
    public class AssociateChangesetWithBranchRequest
    {
        [DataMember]
        public int BranchId { get; set; }

        [DataMember]
        public string ChangesetIdInRcs { get; set; }
    }
}
