/*
 * Response carrying the branch record for the requested id.
 */
using System.Runtime.Serialization;

namespace Weltetra.TaldeRa.AstRcs.Svc.Interfaces
{
    [DataContract]
    public class GetBranchResponse
    {
        [DataMember]
        public BranchDto Branch { get; set; }
    }
}
