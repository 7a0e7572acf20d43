/*
 * Response listing the file extensions the import supports, as plain strings.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Weltetra.TaldeRa.AstRcs.Svc.Interfaces
{
    [DataContract]
    public class GetImportCapabilitiesResponse
    {
        [DataMember]
        public List<string> SupportedFileExtensions { get; set; }
    }
}
