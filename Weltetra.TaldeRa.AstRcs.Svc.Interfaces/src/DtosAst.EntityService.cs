/*
 * Request and response message types for three lookups: a code entity version by id, a file
 * version by id, and a batch of file versions by a list of identifiers. Each message wraps one
 * serialized member.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace Weltetra.TaldeRa.AstRcs.Svc.Interfaces
{
    [DataContract]
    public class GetCodeEntityRequest
    {
        [DataMember]
        public int VersionId { get; set; }
    }

    [DataContract]
    public class GetCodeEntityResponse
    {
        [DataMember]
        public CodeEntityVersionDto Version { get; set; }
    }

    [DataContract]
    public class GetFileRequest
    {
        [DataMember]
        public int VersionId { get; set; }
    }

    [DataContract]
    public class GetFileResponse
    {
        [DataMember]
        public FileVersionDto Version { get; set; }
    }

    [DataContract]
    public class GetFilesByTfsIdentifiersRequest
    {
        /// <summary>
        /// A null list and an empty list serialize differently, so callers should not assume the
        /// service treats them alike.
        /// </summary>
        [DataMember]
        public List<FileTfsIdentifierDto> Identifiers { get; set; }
    }

    [DataContract]
    public class GetFilesByTfsIdentifiersResponse
    {
        /// <summary>
        /// Nothing in this type ties the count or order of returned versions to the request's
        /// identifier list.
        /// </summary>
        [DataMember]
        public List<FileVersionDto> Versions { get; set; }
    }    
}
