/*
 * Response reporting the answer as a ChangesetQueuedOrImportedState value rather than a boolean.
 */
using System.Runtime.Serialization;

namespace Weltetra.TaldeRa.AstRcs.Svc.Interfaces
{
    [DataContract]
    public class IsChangesetQueuedOrImportedResponse
    {
        [DataMember]
        public ChangesetQueuedOrImportedState State { get; set; }
    }
}
