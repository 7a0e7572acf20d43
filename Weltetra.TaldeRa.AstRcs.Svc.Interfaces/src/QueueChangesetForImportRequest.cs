/*
 * Carries one changeset to be queued for import on a branch: its RCS id, timestamp, message and
 * committer, two ancestors named by RCS id strings, a list of changed file entries and a raw
 * FilesBlob byte array. Unlike ChangesetDto, the committer and the ancestors are strings, not
 * numeric ids.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Weltetra.TaldeRa.AstRcs.Svc.Interfaces
{
    [DataContract]
    public class QueueChangesetForImportRequest
    {
        [DataMember]
        public int BranchId { get; set; }

        [DataMember]
        public byte[] FilesBlob { get; set; }

        [DataMember]
        public string IdInRcs { get; set; }

        [DataMember]
        public DateTime TimeStamp { get; set; }

        [DataMember]
        public string Message { get; set; }

        [DataMember]
        public string Committer { get; set; }

        [DataMember]
        public string Ancestor1IdInRcs { get; set; }

        [DataMember]
        public string Ancestor2IdInRcs { get; set; }

        [DataMember]
        public List<QueuedFileVersionDto> ChangedFiles { get; set; }
    }
}
