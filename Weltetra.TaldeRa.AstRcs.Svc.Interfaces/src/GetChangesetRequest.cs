/*
 * Request naming one changeset by its numeric id.
 */
using System.Runtime.Serialization;

namespace Weltetra.TaldeRa.AstRcs.Svc.Interfaces
{
    [DataContract]
    public class GetChangesetRequest
    {
        [DataMember]
        public int ChangesetId { get; set; }
    }
}
