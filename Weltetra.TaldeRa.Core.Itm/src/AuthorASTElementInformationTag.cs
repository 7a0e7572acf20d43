namespace Weltetra.TaldeRa.Core.Itm
{
    using ITMaintenance.Driver;
    using ITMaintenance.Driver.InformationTags;

    /// <summary>
    /// ASTElement Information tag identifying authors and number of commits for a given ASTElement
    /// </summary>
    public class AuthorASTElementInformationTag : ASTElementInformationTag
    {
        #region RDF Constants

        /// <summary>
        /// RDF Type
        /// </summary>
        public const string RDFType = "http://taldera.dordelix.stuba.sk/ITM/core#AuthorASTElementInformationTag";

        /// <summary>
        /// RDF Body type
        /// </summary>
        public const string RDFBodyType = "http://taldera.dordelix.stuba.sk/ITM/core#AuthorASTElementInformationTagBody";

        /// <summary>
        /// Author Of Code RDF Attribute
        /// </summary>
        public const string RDFCodeAuthor = "http://taldera.dordelix.stuba.sk/ITM/core#CodeAuthorAttribute";

        /// <summary>
        /// Commit Count RDF Attribute
        /// </summary>
        public const string RDFCommitCount = "http://taldera.dordelix.stuba.sk/ITM/core#CommitCountAttribute";

        #endregion

        /// <summary>
        /// Initializes a new instance of the AuthorASTElementInformationTag class.
        /// </summary>
        public AuthorASTElementInformationTag()
        {
            // Type is the namespaced form of RDFType, the same value as TypeWithNamespace, so the
            // base class always gets the resolved name and not the raw constant.
            Type = NamespaceResolver.ApplyNamespace(RDFType);
        }

        /// <summary>
        /// Gets or sets the URI of information tag body.
        /// </summary>
        public string BodyUri
        {
            get
            {
                return this.bodyUri;
            }

            set
            {
                // Null is stored as an empty string, so BodyUri never returns null and equality
                // never has to tell null from empty.
                if (value == null)
                {
                    value = string.Empty;
                }

                this.bodyUri = value;
            }
        }

        /// <summary>
        /// Gets or sets the author of the code.
        /// </summary>
        public string CodeAuthor
        {
            get
            {
                return this.codeAuthor;
            }

            // Unlike BodyUri, null is kept as given here, so a null author and an empty author
            // make two tags unequal.
            set
            {
                this.codeAuthor = value;
            }
        }

        /// <summary>
        /// Gets or sets the author commit count.
        /// </summary>
        public int CommitCount
        {
            get
            {
                return this.commitCount;
            }

            set
            {
                this.commitCount = value;
            }
        }

        #region Equals & Operators

        /// <summary>
        /// Equals operator
        /// </summary>
        /// <param name="first">first value to compare</param>
        /// <param name="second">second value to compare</param>
        /// <returns>true if equals, false otherwise</returns>
        public static bool operator ==(AuthorASTElementInformationTag first, AuthorASTElementInformationTag second)
        {
            // Catches both the same instance and the case where both arguments are null.
            if (object.ReferenceEquals(first, second))
            {
                return true;
            }

            // object.Equals is used instead of == so that this null check does not call this
            // operator again and recurse.
            if (object.Equals(first, null) || object.Equals(second, null))
            {
                return false;
            }

            // The casts pick the base class comparison for the inherited fields. The strings are
            // compared ordinally and the commit count exactly.
            return (ASTElementInformationTag)first == (ASTElementInformationTag)second
                && first.BodyUri == second.BodyUri
                && first.CodeAuthor == second.CodeAuthor
                && first.CommitCount == second.CommitCount;
        }

        /// <summary>
        /// Differ operator
        /// </summary>
        /// <param name="first">first value to compare</param>
        /// <param name="second">second value to compare</param>
        /// <returns>true if differ, false otherwise</returns>
        public static bool operator !=(AuthorASTElementInformationTag first, AuthorASTElementInformationTag second)
        {
            return !(first == second);
        }

        /// <summary>
        /// Equals method
        /// </summary>
        /// <param name="obj">object to compare</param>
        /// <returns>true if equals, false otherwise</returns>
        public override bool Equals(object obj)
        {
            return obj is AuthorASTElementInformationTag && this == (AuthorASTElementInformationTag)obj;
        }

        /// <summary>
        /// GetHashCode method
        /// </summary>
        /// <returns>hash code</returns>
        public override int GetHashCode()
        {
            // Only the base part feeds the hash, so tags that differ only in author, commit count
            // or body URI share a hash code. This stays consistent with == as long as the base
            // hash follows base equality.
            return base.GetHashCode();
        }

        #endregion

        /// <summary>
        /// Represents the corresponding type name for AuthorASTElementInformationTag class type with namespace assigned.
        /// </summary>
        /// <remarks>
        /// The use of this property is a good candidate to optimize <see cref="InformationTagAttribute.Types"/> property custom attribute.
        /// </remarks>
        public static readonly string TypeWithNamespace = NamespaceResolver.ApplyNamespace(RDFType);

        private int commitCount;

        private string bodyUri = string.Empty;

        private string codeAuthor = string.Empty;
    }
}
