/*
 * Response returning one list of integer branch ids for the requested names.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Weltetra.TaldeRa.AstRcs.Svc.Interfaces
{
    [DataContract]
    public class EnsureBranchesResponse
    {
        [DataMember]
        public List<int> BranchIds { get; set; }
    }
}
