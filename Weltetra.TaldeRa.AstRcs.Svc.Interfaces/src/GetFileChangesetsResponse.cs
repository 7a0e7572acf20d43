/*
 * Response listing that file's changesets as full changeset records.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Weltetra.TaldeRa.AstRcs.Svc.Interfaces
{
    [DataContract]
    public class GetFileChangesetsResponse
    {
        [DataMember]
        public List<ChangesetDto> Changesets { get; set; }
    }
}
