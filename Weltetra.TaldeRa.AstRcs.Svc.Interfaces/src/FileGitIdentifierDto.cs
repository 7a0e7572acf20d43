/*
 * Locates a file by strings alone: its changeset id in the RCS, its file URL, the project URL and
 * the branch name, with no numeric ids.
 */
using System.Runtime.Serialization;

namespace Weltetra.TaldeRa.AstRcs.Svc.Interfaces
{
    [DataContract]
    public class FileGitIdentifierDto
    {
        [DataMember]
        public string ChangesetIdInRcs { get; set; }

        [DataMember]
        public string Url { get; set; }

        [DataMember]
        public string RcsProjectUrl { get; set; }

        [DataMember]
        public string BranchName { get; set; }
    }
}
