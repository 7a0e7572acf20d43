/*
 * Asks about one changeset, given by its string id in the RCS, within a project and a branch given
 * by numeric ids.
 */
using System.Runtime.Serialization;

namespace Weltetra.TaldeRa.AstRcs.Svc.Interfaces
{
    [DataContract]
    public class IsChangesetQueuedOrImportedRequest
    {
        [DataMember]
        public string ChangesetIdInRcs { get; set; }

        [DataMember]
        public int RcsProjectId { get; set; }

        [DataMember]
        public int BranchId { get; set; }
    }
}
