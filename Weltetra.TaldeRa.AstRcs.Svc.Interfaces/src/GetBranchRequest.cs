/*
 * Request naming one branch by its numeric id.
 */
using System.Runtime.Serialization;

namespace Weltetra.TaldeRa.AstRcs.Svc.Interfaces
{
    [DataContract]
    public class GetBranchRequest
    {
        [DataMember]
        public int BranchId { get; set; }
    }
}
