/*
 * File version built on EntityVersionDto, adding its URL and a reason value for when content is
 * not included.
 */
using System.Runtime.Serialization;

namespace Weltetra.TaldeRa.AstRcs.Svc.Interfaces
{
    [DataContract]
    public class FileVersionDto : EntityVersionDto
    {
        [DataMember]
        public string Url { get; set; }

        [DataMember]
        public ContentNotIncludedReason ContentNotIncludedReason { get; set; }
    }
}
