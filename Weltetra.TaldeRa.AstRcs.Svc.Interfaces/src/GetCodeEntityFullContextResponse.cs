/*
 * Context of one code entity version: lists of parent and child version and entity id pairs, plus
 * the ids of its file version, its file and its project. Either list may be null.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Weltetra.TaldeRa.AstRcs.Svc.Interfaces
{
    [DataContract]
    public class GetCodeEntityFullContextResponse
    {
        [DataMember]
        public List<CodeEntityVersionIdDto> Parents { get; set; }

        [DataMember]
        public List<CodeEntityVersionIdDto> Children { get; set; }

        [DataMember]
        public int FileVersionId { get; set; }

        [DataMember]
        public int FileId { get; set; }

        [DataMember]
        public int RcsProjectId { get; set; }
    }
}
