/*
 * Paged response listing folders as plain strings, with the page index and page count.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Weltetra.TaldeRa.AstRcs.Svc.Interfaces
{
    [DataContract]
    public class SearchFoldersResponse : PagedResponse
    {
        [DataMember]
        public List<string> Folders { get; set; }
    }
}
