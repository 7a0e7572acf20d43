/*
 * Request for the files changed in one changeset, with a flag that decides whether deleted files
 * are included.
 */
using System.Runtime.Serialization;

namespace Weltetra.TaldeRa.AstRcs.Svc.Interfaces
{
    [DataContract]
    public class GetChangedFilesRequest
    {
        [DataMember]
        public int ChangesetId { get; set; }

        [DataMember]
        public bool IncludeDeletedFiles { get; set; }
    }
}
