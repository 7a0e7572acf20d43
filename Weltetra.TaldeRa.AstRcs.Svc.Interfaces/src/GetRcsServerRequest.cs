/*
 * Request naming one server by its numeric id.
 */
using System.Runtime.Serialization;

namespace Weltetra.TaldeRa.AstRcs.Svc.Interfaces
{
    [DataContract]
    public class GetRcsServerRequest
    {
        [DataMember]
        public int RcsServerId { get; set; }
    }
}
