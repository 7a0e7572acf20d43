/*
 * Paged server search filtered by a URL string.
 */
using System.Runtime.Serialization;

namespace Weltetra.TaldeRa.AstRcs.Svc.Interfaces
{
    [DataContract]
    public class SearchRcsServersRequest : PagedRequest
    {
        [DataMember]
        public string Url { get; set; }
    }
}
