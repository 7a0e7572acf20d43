/*
 * Response carrying that version's content as a single string.
 */
using System.Runtime.Serialization;

namespace Weltetra.TaldeRa.AstRcs.Svc.Interfaces
{
    [DataContract]
    public class GetCodeEntityContentResponse
    {
        [DataMember]
        public string Content { get; set; }
    }
}
