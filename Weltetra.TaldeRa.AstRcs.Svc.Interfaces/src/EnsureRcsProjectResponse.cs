/*
 * Response carrying the numeric id of the ensured project.
 */
using System.Runtime.Serialization;

namespace Weltetra.TaldeRa.AstRcs.Svc.Interfaces
{
    [DataContract]
    public class EnsureRcsProjectResponse
    {
        [DataMember]
        public int RcsProjectId { get; set; }
    }
}
