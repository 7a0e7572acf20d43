/*
 * Empty request, since asking for import capabilities needs no parameters.
 */
using System.Runtime.Serialization;

namespace Weltetra.TaldeRa.AstRcs.Svc.Interfaces
{
    [DataContract]
    public class GetImportCapabilitiesRequest
    {
    }
}
