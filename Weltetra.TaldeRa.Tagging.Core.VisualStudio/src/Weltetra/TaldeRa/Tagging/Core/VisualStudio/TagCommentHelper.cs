using System;
using System.Text.RegularExpressions;

namespace Weltetra.TaldeRa.Tagging.Core.VisualStudio
{
    /// <summary>
    /// Provides methods for composing and parsing tag comments.
    /// </summary>
    public static class TagCommentHelper
    {
        #region Fields

        /// <summary>
        /// Matches insertion text whose first non-blank character is the tag type separator, so
        /// such text is attached to the tag name without an added space.
        /// </summary>
        private static Regex mStartsWithTagTypeSeparatorRegex = new Regex(@"^\s*:");

        #endregion

        #region Properties

        /// <summary>
        /// Char that de-limits the tag <see cref="TagArgument"/>s.
        /// </summary>
        public const char TagArgumentPrefix = '#';

        /// <summary>
        /// Characters that are separating individual parts of the tag ID string.
        /// </summary>
        /// <remarks>
        /// Every part of the string contains a specific tag data.
        /// The entire string is composed of these parts:
        /// - Author combined from the current system user name and a user-specified label
        /// - UTC date and time in the <a href="http://msdn.microsoft.com/en-us/library/az4se3k1.aspx#Roundtrip">round-trip format</a>
        /// </remarks>
        public const char TagIdSeparator = '|';

        /// <summary>
        /// Char that separates a tag type from its optional user-specified insertion text.
        /// </summary>
        public const char TagTypeSeparator = ':';

        /// <summary>
        /// Char that marks a beginning of an <see cref="TagArgument"/>'s value.
        /// </summary>
        public const char TagArgumentOpenBracket = '(';

        /// <summary>
        /// Char that marks an end of an <see cref="TagArgument"/>'s value.
        /// </summary>
        public const char TagArgumentCloseBracket = ')';

        /// <summary>
        /// String that prepends a tag <see cref="TagType.Name">name</see> when composing an ending tag (and when parsing the tag).
        /// </summary>
        public const string EndTagPrefix = "@@";

        #endregion

        #region Methods

        /// <summary>
        /// Composes the whole tag ID string consisting of its <see cref="TagIdSeparator">separator</see> and tag data.
        /// </summary>
        /// <param name="appendLeadingSpace">If <c>true</c>, a space character will be appended at the beginning of the tag ID string.</param>
        public static string CreateTagIdString(bool appendLeadingSpace)
        {
            // Produces "<space?>| <user> <UTC round-trip time>"; for example, with a leading
            // space, " | DOMAIN/jane 2020-01-02T03:04:05.0000000Z". The user name may itself
            // contain spaces, so parsers should split on the separator, not on spaces.
            return string.Format("{0}{1} {2} {3}", appendLeadingSpace ? " " : string.Empty, TagIdSeparator,
                UserManager.Instance.UserName,
                DateTime.UtcNow.ToString("o"));
        }

        /// <summary>
        /// Tries to extract the tag ID string, that starts with the tag ID separator, from the specified line.
        /// If no tag ID separator is found, the method returns <c>null</c>.
        /// </summary>
        /// <param name="lineText">A text line of some <see cref="Document"/>.</param>
        /// <param name="appendLeadingSpace">If <c>true</c>, a space character will be appended at the beginning of the tag ID string.</param>
        public static string TryExtractTagIdString(string lineText, bool appendLeadingSpace)
        {
            // The first separator on the line is taken, so a separator appearing earlier in the
            // tag's own text moves the start of the extracted ID.
            int startIndex = lineText.IndexOf(TagIdSeparator);
            if (startIndex == -1)
            {
                return null;
            }
            // Everything from the separator to the end of the line is kept, with trailing
            // whitespace removed. For example, "x | a b  " gives "| a b".
            return string.Format("{0}{1}", appendLeadingSpace ? " " : string.Empty, lineText.Substring(startIndex).TrimEnd());
        }

        /// <summary>
        /// Composes the entire ending tag's name.
        /// </summary>
        /// <param name="tagName">Tag's name.</param>
        public static string CreateEndTagName(string tagName)
        {
            return EndTagPrefix + tagName;
        }

        /// <summary>
        /// Composes the entire ending tag string apart from the <paramref name="tagType"/>-specific tag argument string.
        /// </summary>
        /// <param name="tagType">Tag's type.</param>
        /// <param name="tagIdString">Tag's ID string.</param>
        public static string CreateEndTag(TagType tagType, string tagIdString)
        {
            return CreateEndTag(tagType.Name, tagIdString);
        }

        /// <summary>
        /// Composes the entire ending tag string apart from the tag-type-specific tag argument string.
        /// </summary>
        /// <param name="tagName">Tag's name.</param>
        /// <param name="tagIdString">Tag's ID string.</param>
        public static string CreateEndTag(String tagName, string tagIdString)
        {
            // The ID string is trimmed so that exactly one space separates the name from the ID,
            // whether or not the ID was built with a leading space.
            return String.Format("{0} {1}", CreateEndTagName(tagName), tagIdString.Trim());
        }

        /// <summary>
        /// Composes the entire ending tag string apart from the <paramref name="tagType"/>-specific tag argument string,
        /// and encloses it into comment with respect to the comment style defined by <paramref name="lineCommentProcessor"/>.
        /// </summary>
        /// <param name="tagType">Tag's type.</param>
        /// <param name="tagIdString">Tag's ID string.</param>
        /// <param name="lineCommentProcessor"></param>
        public static string CreateEndTagEnclosedInComment(TagType tagType, string tagIdString, ILineCommentProcessor lineCommentProcessor)
        {
            return CreateEndTagEnclosedInComment(tagType.Name, tagIdString, lineCommentProcessor);
        }

        /// <summary>
        /// Composes the entire ending tag string apart from the tag-type-specific tag argument string,
        /// and encloses it into comment with respect to the comment style defined by <paramref name="lineCommentProcessor"/>.
        /// </summary>
        /// <param name="tagName">Tag's type.</param>
        /// <param name="tagIdString">Tag's ID string.</param>
        /// <param name="lineCommentProcessor"></param>
        public static string CreateEndTagEnclosedInComment(string tagName, string tagIdString, ILineCommentProcessor lineCommentProcessor)
        {
            // This is checked here because the tag string alone would be a valid result. Without a
            // processor, the comment style is unknown.
            if (lineCommentProcessor == null) { throw new ArgumentNullException("lineCommentProcessor"); }
            return lineCommentProcessor.EncloseIntoComment(CreateEndTag(tagName, tagIdString));
        }

        /// <summary>
        /// Composes the entire start tag string.
        /// </summary>
        /// <param name="tagType">Tag's type.</param>
        /// <param name="tagIdString">Tag's ID string.</param>
        public static string CreateTag(TagType tagType, string tagIdString)
        {
            return CreateTag(tagType.Name, tagType.InsertionText, tagIdString);
        }

        /// <summary>
        /// Composes the entire start tag string.
        /// </summary>
        /// <param name="tagName">Tag's name.</param>
        /// <param name="insertionText">Text to insert after the tag.</param>
        /// <param name="tagIdString">Tag's ID string.</param>
        public static string CreateTag(string tagName, string insertionText, string tagIdString)
        {
            if (!string.IsNullOrWhiteSpace(insertionText) && !mStartsWithTagTypeSeparatorRegex.IsMatch(insertionText))
            {
                insertionText = " " + insertionText;
            }
            // A null insertion text formats as empty, giving "Name <id>".
            return String.Format("{0}{1} {2}", tagName, insertionText, tagIdString.Trim());
        }

        /// <summary>
        /// Composes the entire start tag string,
        /// and encloses it into comment with respect to the comment style defined by <paramref name="lineCommentProcessor"/>.
        /// </summary>
        /// <param name="tagType">Tag's type.</param>
        /// <param name="tagIdString">Tag's ID string.</param>
        /// <param name="lineCommentProcessor"></param>
        public static string CreateTagEnclosedInComment(TagType tagType, string tagIdString, ILineCommentProcessor lineCommentProcessor)
        {
            return CreateTagEnclosedInComment(tagType.Name, tagType.InsertionText, tagIdString, lineCommentProcessor);
        }

        /// <summary>
        /// Composes the entire start tag string,
        /// and encloses it into comment with respect to the comment style defined by <paramref name="lineCommentProcessor"/>.
        /// </summary>
        /// <param name="tagName">Tag's name.</param>
        /// <param name="insertionText">Text to insert after the tag.</param>
        /// <param name="tagIdString">Tag's ID string.</param>
        /// <param name="lineCommentProcessor"></param>
        public static string CreateTagEnclosedInComment(string tagName, string insertionText, string tagIdString, ILineCommentProcessor lineCommentProcessor)
        {
            if (lineCommentProcessor == null) { throw new ArgumentNullException("lineCommentProcessor"); }
            return lineCommentProcessor.EncloseIntoComment(CreateTag(tagName, insertionText, tagIdString));
        }

        #endregion
    }
}
