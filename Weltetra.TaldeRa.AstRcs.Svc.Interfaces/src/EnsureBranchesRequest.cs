/*
 * Request listing branch names for one project; Names may be null, since nothing initialises it.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Weltetra.TaldeRa.AstRcs.Svc.Interfaces
{
    [DataContract]
    public class EnsureBranchesRequest
    {
        [DataMember]
        public int RcsProjectId { get; set; }

        [DataMember]
        public List<string> Names { get; set; }
    }
}
