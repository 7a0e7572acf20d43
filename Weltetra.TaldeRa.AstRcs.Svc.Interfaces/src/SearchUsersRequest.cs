/*
 * Paged user search filtered by a login string.
 */
using System.Runtime.Serialization;

namespace Weltetra.TaldeRa.AstRcs.Svc.Interfaces
{
    [DataContract]
    public class SearchUsersRequest : PagedRequest
    {
        [DataMember]
        public string Login { get; set; }
    }
}
