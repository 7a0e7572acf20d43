/*
 * Request naming one project by its numeric id.
 */
using System.Runtime.Serialization;

namespace Weltetra.TaldeRa.AstRcs.Svc.Interfaces
{
    [DataContract]
    public class GetRcsProjectRequest
    {
        [DataMember]
        public int RcsProjectId { get; set; }
    }
}
