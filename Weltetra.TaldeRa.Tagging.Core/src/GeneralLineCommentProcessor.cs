using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text.RegularExpressions;

namespace Weltetra.TaldeRa.Tagging.Core
{
    /// <summary>
    /// <see cref="ILineCommentProcessor"/> configured by a regular expression and a template, as
    /// served by the tag profile service for each line comment format.
    /// </summary>
    public class GeneralLineCommentProcessor : ILineCommentProcessor
    {
        private Regex mRegex;
        private string mLineCommentTemplate;
        /// <summary>
        /// Number of the regex group that holds the comment text, or -1 when the comment text is
        /// the rest of the line after the match.
        /// </summary>
        private int mCommentGroup;


        public ReadOnlyCollection<string> SupportedFileExtensions { get; private set; }


        /// <summary>
        /// Constructor initializes new instance.
        /// </summary>
        /// <param name="extensions">Extensions of the files this processor handles, with or without the leading dot; they are kept without it.</param>
        /// <param name="regex">Matches a line comment, for example <c>//(?&lt;Comment&gt;.*)</c>. The comment text is the group named "Comment",
        /// else the first group, else the rest of the line after the match.</param>
        /// <param name="lineCommentTemplate">Format string that encloses text into a comment, with <c>{0}</c> for the text, for example <c>// {0}</c>.</param>
        /// <exception cref="ArgumentNullException">extensions, regex or lineCommentTemplate is null</exception>
        public GeneralLineCommentProcessor(List<string> extensions, Regex regex, string lineCommentTemplate)
        {
            if (extensions          == null) { throw new ArgumentNullException("extensions"); }
            if (regex               == null) { throw new ArgumentNullException("regex"); }
            if (lineCommentTemplate == null) { throw new ArgumentNullException("lineCommentTemplate"); }

            SupportedFileExtensions = new ReadOnlyCollection<string>(extensions.Select(LineCommentProcessorManager.NormalizeExtension).ToList());
            mRegex = regex;
            mLineCommentTemplate = lineCommentTemplate;

            mCommentGroup = regex.GroupNumberFromName("Comment");
            if (mCommentGroup < 0 && regex.GetGroupNumbers().Length > 1)
            {
                mCommentGroup = 1;
            }
        }

        public bool ContainsLineComment(string line)
        {
            return mRegex.IsMatch(line);
        }

        public LineComment TryExtractComment(string line)
        {
            Match match = mRegex.Match(line);
            if (!match.Success)
            {
                return null;
            }

            string text;
            int startColumn;
            if (mCommentGroup >= 0 && match.Groups[mCommentGroup].Success)
            {
                text = match.Groups[mCommentGroup].Value;
                startColumn = match.Groups[mCommentGroup].Index;
            }
            else
            {
                startColumn = mCommentGroup >= 0 ? line.Length : match.Index + match.Length;
                text = line.Substring(startColumn);
            }

            // Tag comments are recognized from their first character (e.g. the "@@" of an end
            // tag), so the blanks around the text are left out and the column moves past them.
            string trimmedStart = text.TrimStart();
            startColumn += text.Length - trimmedStart.Length;
            return new LineComment(trimmedStart.TrimEnd(), startColumn);
        }

        public LineComment ExtractComment(string line)
        {
            LineComment lineComment = TryExtractComment(line);
            if (lineComment == null)
            {
                throw new KeyNotFoundException("The line contains no comment");
            }
            return lineComment;
        }

        public string EncloseIntoComment(string text)
        {
            return string.Format(mLineCommentTemplate, text);
        }
    }
}
