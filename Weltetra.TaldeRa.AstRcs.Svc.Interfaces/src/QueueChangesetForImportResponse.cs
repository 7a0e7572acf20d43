/*
 * Empty response contract with no fields.
 */
using System.Runtime.Serialization;

namespace Weltetra.TaldeRa.AstRcs.Svc.Interfaces
{
    [DataContract]
    public class QueueChangesetForImportResponse
    {
    }
}
