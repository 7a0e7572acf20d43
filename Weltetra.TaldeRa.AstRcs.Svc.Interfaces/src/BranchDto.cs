/*
 * Branch record with a numeric id and a name, plus nullable ids of its imported and queued heads,
 * either of which may be absent.
 */
using System.Runtime.Serialization;

namespace Weltetra.TaldeRa.AstRcs.Svc.Interfaces
{
    [DataContract]
    public class BranchDto
    {
        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public int? ImportedHeadId { get; set; }

        [DataMember]
        public int? QueuedHeadId { get; set; }
    }
}
