/*
 * Changeset record pairing its numeric id with its string id in the RCS, its message, timestamp,
 * committer and project id, and linking up to two ancestors by nullable numeric ids.
 */
using System;
using System.Runtime.Serialization;

namespace Weltetra.TaldeRa.AstRcs.Svc.Interfaces
{
    [DataContract]
    public class ChangesetDto
    {
        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public string IdInRcs { get; set; }

        [DataMember]
        public string Message { get; set; }

        [DataMember]
        public DateTime TimeStamp { get; set; }

        [DataMember]
        public int? Ancestor1Id { get; set; }

        [DataMember]
        public int? Ancestor2Id { get; set; }

        [DataMember]
        public UserDto Committer { get; set; }

        [DataMember]
        public int RcsProjectId { get; set; }
    }
}
