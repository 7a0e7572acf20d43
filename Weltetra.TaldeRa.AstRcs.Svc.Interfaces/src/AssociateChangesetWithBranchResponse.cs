/*
 * Empty response contract with no fields, so a reply carries no data.
 */
using System.Runtime.Serialization;

namespace Weltetra.TaldeRa.AstRcs.Svc.Interfaces
{
    [DataContract]
    public class AssociateChangesetWithBranchResponse
    {
    }
}
