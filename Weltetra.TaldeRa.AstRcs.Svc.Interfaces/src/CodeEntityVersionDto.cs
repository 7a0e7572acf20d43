/*
 * Serialization contracts for versioned code entities. An abstract base holds a version's
 * identity, two optional ancestor links with their change kinds, and its base changeset and
 * project. A code-entity subclass adds parent, file version, entity type and a row and index span.
 * A declaration shape with return value, parameters and inheritances hangs off it. FileVersionDto
 * derives from the same base.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Weltetra.TaldeRa.AstRcs.Svc.Interfaces
{
    /// <summary>
    /// Abstract, so only subclasses are instantiated; Id identifies the version and EntityId the
    /// entity it is a version of.
    /// </summary>
    [DataContract]
    public abstract class EntityVersionDto
    {
        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public int EntityId { get; set; }

        /// <summary>
        /// Two optional ancestor slots allow zero, one or two predecessor versions; each pairs with
        /// the ChangeType field of the same number.
        /// </summary>
        [DataMember]
        public int? Ancestor1Id { get; set; }

        [DataMember]
        public int? Ancestor2Id { get; set; }

        [DataMember]
        public ChangeType? Ancestor1ChangeType { get; set; }

        [DataMember]
        public ChangeType? Ancestor2ChangeType { get; set; }

        [DataMember]
        public int BaseChangesetId { get; set; }

        [DataMember]
        public int RcsProjectId { get; set; }
    }

    [DataContract]
    public class CodeEntityVersionDto : EntityVersionDto
    {
        /// <summary>
        /// Nullable, so an entity may carry no parent id.
        /// </summary>
        [DataMember]
        public int? ParentId { get; set; }

        [DataMember]
        public DeclarationDto Declaration { get; set; }

        [DataMember]
        public int FileVersionId { get; set; }

        [DataMember]
        public EntityType EntityType { get; set; }

        /// <summary>
        /// The start and end rows bound the entity; the comment rows are separate nullable fields
        /// and may be left unset.
        /// </summary>
        [DataMember]
        public int StartRow { get; set; }

        [DataMember]
        public int EndRow { get; set; }

        [DataMember]
        public int? CommentStartRow { get; set; }

        [DataMember]
        public int? CommentEndRow { get; set; }

        [DataMember]
        public int StartIndex { get; set; }

        [DataMember]
        public int EndIndex { get; set; }
    }

    /// <summary>
    /// Nothing initialises Parameters or Inheritances, so either may arrive null rather than empty.
    /// </summary>
    [DataContract]
    public class DeclarationDto
    {
        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Modifier { get; set; }

        [DataMember]
        public ReturnValueDto ReturnValue { get; set; }

        [DataMember]
        public List<ParameterDto> Parameters { get; set; }

        [DataMember]
        public List<InheritanceDto> Inheritances { get; set; }
    }

    [DataContract]
    public class ReturnValueDto
    {
        [DataMember]
        public string TypeName { get; set; }

        [DataMember]
        public string Modifier { get; set; }
    }

    [DataContract]
    public class ParameterDto
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string TypeName { get; set; }

        [DataMember]
        public string Modifier { get; set; }
    }

    [DataContract]
    public class InheritanceDto
    {
        [DataMember]
        public string TypeName { get; set; }

        [DataMember]
        public string Modifier { get; set; }
    }
}
