/*
 * Enums shared by the service messages. With DataContract on an enum, only members marked
 * EnumMember are serializable, and each travels by its name. Renaming a member therefore breaks
 * the wire format, while reordering changes the numeric values in code only.
 */
using System.Runtime.Serialization;

namespace Weltetra.TaldeRa.AstRcs.Svc.Interfaces
{
    [DataContract]
    public enum ChangeType
    {
        /// <summary>
        /// Members take implicit values 0 to 4 in order, so Unchanged is what an unset ChangeType
        /// field holds.
        /// </summary>
        [EnumMember]
        Unchanged,
        [EnumMember]
        Add,
        [EnumMember]
        Edit,
        [EnumMember]
        Remove,
        [EnumMember]
        FileSystemOnly
    }

    [DataContract]
    public enum ChangesetQueuedOrImportedState
    {
        /// <summary>
        /// Value 0, the default of an unset field of this type.
        /// </summary>
        [EnumMember]
        NotQueuedOrImported,
        [EnumMember]
        QueuedOrImported,
        [EnumMember]
        QueuedOrImportedForBranch
    }

    [DataContract]
    public enum ContentNotIncludedReason
    {
        [EnumMember]
        None,
        [EnumMember]
        Deleted,
        [EnumMember]
        Binary,
        [EnumMember]
        Restricted
    }

    [DataContract]
    public enum EntityType
    {
        /// <summary>
        /// File has value 0, so an unset EntityType field reads as File.
        /// </summary>
        [EnumMember]
        File,
        [EnumMember]
        Namespace,
        [EnumMember]
        Class,
        [EnumMember]
        Structure,
        [EnumMember]
        Enum,
        [EnumMember]
        Interface,
        [EnumMember]
        Constructor,
        [EnumMember]
        Destructor,
        [EnumMember]
        Method,
        [EnumMember]
        Property,
        [EnumMember]
        Indexer,
        /// <summary>
        /// A new member must also be marked EnumMember to be sent or received.
        /// </summary>
        [EnumMember]
        Annotation
    }
}
