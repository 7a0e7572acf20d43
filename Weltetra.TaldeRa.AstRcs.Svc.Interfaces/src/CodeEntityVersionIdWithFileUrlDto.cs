/*
 * Light code-entity result: a version id and name plus the URL of the file version holding it.
 */
using System.Runtime.Serialization;

namespace Weltetra.TaldeRa.AstRcs.Svc.Interfaces
{
    public class CodeEntityVersionIdWithFileUrlDto
    {
        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string FileVersionUrl { get; set; }
    }
}
