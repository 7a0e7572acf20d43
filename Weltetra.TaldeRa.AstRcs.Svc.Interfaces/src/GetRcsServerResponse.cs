/*
 * Response carrying the server record for the requested id.
 */
using System.Runtime.Serialization;

namespace Weltetra.TaldeRa.AstRcs.Svc.Interfaces
{
    [DataContract]
    public class GetRcsServerResponse
    {
        [DataMember]
        public RcsServerDto RcsServer { get; set; }
    }
}
