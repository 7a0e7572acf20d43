/*
 * Locates a file by its changeset id in the RCS, its full URL and the server URL, all given as
 * strings.
 */
using System.Runtime.Serialization;

namespace Weltetra.TaldeRa.AstRcs.Svc.Interfaces
{
    [DataContract]
    public class FileTfsIdentifierDto
    {
        [DataMember]
        public string ChangesetIdInRcs { get; set; }

        [DataMember]
        public string FullUrl { get; set; }

        [DataMember]
        public string RcsServerUrl { get; set; }
    }
}
