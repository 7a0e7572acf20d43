/*
 * Paged response listing light results, each a version id, a name and a file version URL, without
 * full declarations.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Weltetra.TaldeRa.AstRcs.Svc.Interfaces
{
    [DataContract]
    public class SearchTypeCodeEntitiesLightResponse : PagedResponse
    {
        [DataMember]
        public List<CodeEntityVersionIdWithFileUrlDto> CodeEntityVersions { get; set; }
    }
}
