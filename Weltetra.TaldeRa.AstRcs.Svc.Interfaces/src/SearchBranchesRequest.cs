/*
 * Paged branch search in which the project id and name filters may both be left null.
 */
using System.Runtime.Serialization;

namespace Weltetra.TaldeRa.AstRcs.Svc.Interfaces
{
    [DataContract]
    public class SearchBranchesRequest : PagedRequest
    {
        [DataMember]
        public int? RcsProjectId { get; set; }

        [DataMember]
        public string Name { get; set; }
    }
}
