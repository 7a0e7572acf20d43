/*
 * Batch request in which each identifier locates one file by its changeset, URL, project and
 * branch strings.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Weltetra.TaldeRa.AstRcs.Svc.Interfaces
{
    [DataContract]
    public class GetFilesByGitIdentifiersRequest
    {
        [DataMember]
        public List<FileGitIdentifierDto> Identifiers { get; set; }
    }
}
