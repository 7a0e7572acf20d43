/*
 * Base for paged responses, reporting the page index and the total page count.
 */
using System.Runtime.Serialization;

namespace Weltetra.TaldeRa.AstRcs.Svc.Interfaces
{
    [DataContract]
    public class PagedResponse
    {
        [DataMember]
        public int PageIndex { get; set; }

        [DataMember]
        public int PageCount { get; set; }
    }
}
