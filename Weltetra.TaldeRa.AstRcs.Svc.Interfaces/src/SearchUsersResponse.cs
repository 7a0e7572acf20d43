/*
 * Paged response listing the matching user records, with the page index and page count.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Weltetra.TaldeRa.AstRcs.Svc.Interfaces
{
    [DataContract]
    public class SearchUsersResponse : PagedResponse
    {
        [DataMember]
        public List<UserDto> Users { get; set; }
    }
}
