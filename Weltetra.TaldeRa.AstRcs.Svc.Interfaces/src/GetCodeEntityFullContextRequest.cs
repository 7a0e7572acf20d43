/*
 * Request naming one code entity version whose surrounding context is wanted.
 */
using System.Runtime.Serialization;

namespace Weltetra.TaldeRa.AstRcs.Svc.Interfaces
{
    [DataContract]
    public class GetCodeEntityFullContextRequest
    {
        [DataMember]
        public int VersionId { get; set; }
    }
}
