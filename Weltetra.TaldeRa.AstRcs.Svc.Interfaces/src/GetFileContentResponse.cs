/*
 * Response carrying the file version's content as a single string.
 */
using System.Runtime.Serialization;

namespace Weltetra.TaldeRa.AstRcs.Svc.Interfaces
{
    [DataContract]
    public class GetFileContentResponse
    {
        [DataMember]
        public string Content { get; set; }
    }
}
