/*
 * Paged response listing the matching file version records, with the page index and page count.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Weltetra.TaldeRa.AstRcs.Svc.Interfaces
{
    [DataContract]
    public class SearchFilesResponse : PagedResponse
    {
        [DataMember]
        public List<FileVersionDto> FileVersions { get; set; }
    }
}
