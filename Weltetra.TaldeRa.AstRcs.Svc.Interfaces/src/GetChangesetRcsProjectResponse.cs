/*
 * Paged response carrying one project record along with the page index and page count.
 */
using System.Runtime.Serialization;

namespace Weltetra.TaldeRa.AstRcs.Svc.Interfaces
{
    [DataContract]
    public class GetChangesetRcsProjectResponse : PagedResponse
    {
        [DataMember]
        public RcsProjectDto RcsProject { get; set; }
    }
}
