/*
 * Serializable data types for a queued file version, an Rcs project, an Rcs server and a user.
 * Only members marked DataMember cross the wire. Each type is a flat bag of settable properties
 * with no behavior or validation.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace Weltetra.TaldeRa.AstRcs.Svc.Interfaces
{
    [DataContract]
    public class QueuedFileVersionDto
    {
        [DataMember]
        public string FileUrl { get; set; }
        /// <summary>
        /// A plain int, so no value is rejected on serialization, and no mapping to an encoding is
        /// defined here.
        /// </summary>
        [DataMember]
        public int Encoding { get; set; }
        /// <summary>
        /// Nullable, so a message may carry no identifier. Nothing here checks it against
        /// ContentNotIncludedReason.
        /// </summary>
        [DataMember]
        public Guid? ContentIdentifier { get; set; }
        /// <summary>
        /// Defaults to None, the enum's first member with value 0, when the sender never sets it.
        /// </summary>
        [DataMember]
        public ContentNotIncludedReason ContentNotIncludedReason { get; set; }
    }

    [DataContract]
    public class RcsProjectDto
    {
        [DataMember]
        public int Id { get; set; }
        [DataMember]
        public string Url { get; set; }
    }

    [DataContract]
    public class RcsServerDto
    {
        [DataMember]
        public int Id { get; set; }
        [DataMember]
        public string Url { get; set; }
        /// <summary>
        /// A free string rather than an enum, so any text passes serialization.
        /// </summary>
        [DataMember]
        public string Type { get; set; }
    }

    [DataContract]
    public class UserDto
    {
        [DataMember]
        public int Id { get; set; }
        [DataMember]
        public string Login { get; set; }
    }
}
