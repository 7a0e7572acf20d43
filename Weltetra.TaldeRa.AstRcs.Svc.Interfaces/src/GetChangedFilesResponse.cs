/*
 * Response listing the changed files as file version records that carry the shared version fields.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Weltetra.TaldeRa.AstRcs.Svc.Interfaces
{
    [DataContract]
    public class GetChangedFilesResponse
    {
        [DataMember]
        public List<FileVersionDto> FileVersions { get; set; }
    }
}
