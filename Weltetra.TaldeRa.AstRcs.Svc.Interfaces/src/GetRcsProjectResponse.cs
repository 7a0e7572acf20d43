/*
 * Response carrying the project record for the requested id.
 */
using System.Runtime.Serialization;

namespace Weltetra.TaldeRa.AstRcs.Svc.Interfaces
{
    [DataContract]
    public class GetRcsProjectResponse
    {
        [DataMember]
        public RcsProjectDto RcsProject { get; set; }
    }
}
