/*
 * Request naming one code entity version whose content is wanted.
 */
using System.Runtime.Serialization;

namespace Weltetra.TaldeRa.AstRcs.Svc.Interfaces
{
    [DataContract]
    public class GetCodeEntityContentRequest
    {
        [DataMember]
        public int VersionId { get; set; }
    }
}
