/*
 * Request naming one file version whose content is wanted.
 */
using System.Runtime.Serialization;

namespace Weltetra.TaldeRa.AstRcs.Svc.Interfaces
{
    [DataContract]
    public class GetFileContentRequest
    {
        [DataMember]
        public int VersionId { get; set; }
    }
}
