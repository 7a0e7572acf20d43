/*
 * Paged response listing the matching server records, with the page index and page count.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Weltetra.TaldeRa.AstRcs.Svc.Interfaces
{
    [DataContract]
    public class SearchRcsServersResponse : PagedResponse
    {
        [DataMember]
        public List<RcsServerDto> RcsServers { get; set; }
    }
}
