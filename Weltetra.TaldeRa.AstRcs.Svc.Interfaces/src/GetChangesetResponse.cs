/*
 * Response carrying the changeset record for the requested id.
 */
using System.Runtime.Serialization;

namespace Weltetra.TaldeRa.AstRcs.Svc.Interfaces
{
    [DataContract]
    public class GetChangesetResponse
    {
        [DataMember]
        public ChangesetDto Changeset { get; set; }
    }
}
