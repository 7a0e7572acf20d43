using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace Weltetra.TaldeRa.Tagging.Core
{
    /// <summary>
    /// Represents data of tag.
    /// </summary>
    public class Tag : IEquatable<Tag>
    {
        /// <summary>
        /// First line of the tag for line range instance. 0-based index.
        /// </summary>
        public int StartLine { get; internal set; }

        /// <summary>
        /// Last line of the tag for line range instance. 0-based index. 
        /// </summary>
        public int EndLine { get; internal set; }

        /// <summary>
        /// Name of type of tag. It can be defined in <see cref="TagType"/>.
        /// </summary>
        public string TagTypeName { get; private set; }

        /// <summary>
        /// Definition of tag, including attributes. Can be <c>null</c> if <see cref="TagParser"/> does not have <see cref="TagProfile"/>.
        /// </summary>
        public TagType TagType { get; private set; }

        /// <summary>
        /// Body of tag. Parameters are not included in body.
        /// </summary>
        public string TagBody { get; private set; }

        /// <summary>
        /// Gets name of tag author.
        /// </summary>
        public string Creator { get; private set; }

        /// <summary>
        /// Gets date when tag was created.
        /// </summary>
        public DateTime DateCreated { get; private set; }

        /// <summary>
        /// Attributes defined on tag.
        /// </summary>
        public ReadOnlyDictionary<string, TagAttribute> Attributes { get; private set; }
        
        #region public Tag(...)

        /// <summary>
        /// Create tag using defined <see cref="TagType"/>.
        /// </summary>
        /// <param name="tagType"></param>
        /// <param name="tagBody"></param>
        /// <param name="creator"></param>
        /// <param name="dateCreated"></param>
        /// <param name="attributes"></param>
        /// <exception cref="ArgumentNullException">creator</exception>
        public Tag(TagType tagType, string tagBody, string creator, DateTime dateCreated, IEnumerable<TagAttribute> attributes)
        {
            // Unlike this overload, the type-name overload leaves TagType null. That is the case
            // where the parser has no profile.
            if (tagType == null) { throw new ArgumentNullException("tagT"); }

            TagType = tagType;
            InitByTypeName(TagType.Name, tagBody, creator, dateCreated, attributes);
        }

        public Tag(string tagTypeName, string tagBody, string creator, DateTime dateCreated, IEnumerable<TagAttribute> attributes)
        {
            InitByTypeName(tagTypeName, tagBody, creator, dateCreated, attributes);
        }

        #endregion

        /// <summary>
        /// Returns debugging string in format: &lt;S-E&gt; T:B | C D
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return "<" + StartLine + "-" + EndLine + "> " + TagTypeName + ":" + TagBody + " | " + Creator + " " + DateCreated.ToString("o");
        }

        #region public bool IdEquals(Tag other)

        /// <summary>
        /// Checks if creator and created date match.
        /// </summary>
        /// <param name="other">Tag to compare with.</param>
        /// <returns><c>true</c> if <paramref name="other"/> is not null and has the same creator and create date as this instance</returns>
        public bool IdEquals(Tag other)
        {
            return other != null &&
                    Creator == other.Creator &&
                    DateCreated == other.DateCreated;
        }

        #endregion

        #region public bool EqualsIgnorePos(Tag other)

        /// <summary>
        /// Checks if tag Id (creator and created date) and tag type and tag body match.
        /// </summary>
        /// <param name="other">Tag to compare with.</param>
        /// <returns><c>true</c> if <paramref name="other"/> is not null and has the same creator and create date and name and body as this instance.</returns>
        public bool EqualsIgnorePos(Tag other)
        {
            // The type name is compared ignoring case, to match the case-insensitive profile
            // lookup. The body is compared exactly.
            return other != null &&
                    IdEquals(other) &&
                    TagBody == other.TagBody &&
                    string.Equals(TagTypeName, other.TagTypeName, StringComparison.OrdinalIgnoreCase);
        }

        #endregion

        #region public bool Equals(Tag other) by IEquatable<Tag>

        /// <summary>
        /// Checks all values for tag instance. All must match.
        /// </summary>
        /// <param name="other">Tag to compare with.</param>
        /// <returns><c>true</c> if tag Id, type, body and line positions are same.</returns>
        public bool Equals(Tag other)
        {
            return other != null &&
                    EqualsIgnorePos(other) &&
                    StartLine == other.StartLine &&
                    EndLine == other.EndLine;
        }

        public override int GetHashCode()
        {
            // Only the id fields are hashed. Tags that are Equal always have equal Creator and
            // DateCreated, so they get equal hashes. Throws if Creator is null, which
            // InitByTypeName prevents.
            return Creator.GetHashCode() ^ DateCreated.GetHashCode();
        }

        public override bool Equals(object other)
        {
            Tag tag = other as Tag;
            return tag != null && this.Equals(tag);
        }

        #endregion

        #region private void InitByTypeName(...)

        /// <exception cref="ArgumentNullException">tagTypeName, attributes or creator parameter is  null</exception>
        /// <exception cref="ArgumentException">tagTypeName or creator parameter is empty or contains only whitespaces</exception>
        private void InitByTypeName(string tagTypeName, string tagBody, string creator, DateTime dateCreated, IEnumerable<TagAttribute> attributes)
        {
            if (tagTypeName == null) { throw new ArgumentNullException("tagTypeName"); }
            if (string.IsNullOrWhiteSpace(tagTypeName)) { throw new ArgumentException("tagTypeName is empty or contains only whitespaces"); }
            if (attributes == null) { throw new ArgumentNullException("attributes"); }
            if (creator == null) { throw new ArgumentNullException("creator"); }
            if (string.IsNullOrWhiteSpace(creator)) { throw new ArgumentException("creator is empty or contains only whitespaces"); }
            
            TagTypeName = tagTypeName;
            TagBody = tagBody;
            Creator = creator;
            DateCreated = dateCreated;

            // ToDictionary throws on two attributes whose names differ only in case.
            Attributes = new ReadOnlyDictionary<string, TagAttribute>(Enumerable.ToDictionary(attributes, att => att.AttributeInfo.Name, StringComparer.OrdinalIgnoreCase));
        }
        #endregion
    }
}
