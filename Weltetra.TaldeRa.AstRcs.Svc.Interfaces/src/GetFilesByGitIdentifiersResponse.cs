/*
 * Response listing the file version records found for the given identifiers.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Weltetra.TaldeRa.AstRcs.Svc.Interfaces
{
    [DataContract]
    public class GetFilesByGitIdentifiersResponse
    {
        [DataMember]
        public List<FileVersionDto> Versions { get; set; }
    }
}
