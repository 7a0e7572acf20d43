/*
 * Feeds source lines one at a time through a comment extractor and the tag parser, pairing start
 * tags with their end tags to give each tag a line range. Lines must be supplied in order, because
 * each AddLine call advances a 0-based line counter. Start tags are stored under an id built from
 * the tag, and end tags are matched by creator and creation time. Every problem goes into one
 * error list that is exposed read-only.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Collections.ObjectModel;

namespace Weltetra.TaldeRa.Tagging.Core
{
    /// <summary>
    /// Provides a method for parsing stream of code lines.
    /// </summary>
    public class TagParseStream
    {
        /// <summary>
        /// Live view of the stored tags; a tag whose end tag has not been seen keeps EndLine equal
        /// to StartLine.
        /// </summary>
        public ICollection<Tag> Tags
        {
            get { return mTags.Values; }
        }

        /// <summary>
        /// Errors found in code stored via AddLine::TagParseError. 
        /// Also during parsing errors TagParseStream skips found tags.
        /// </summary>
        public ReadOnlyCollection<TagParseError> ParseErrors
        {
            get;
            private set;
        }

        /// <summary>
        /// ParseErrors wraps this list, so errors added later show through it.
        /// </summary>
        private List<TagParseError> mParseErrors = new List<TagParseError>();

        private  Dictionary<TagIdKey, Tag> mTags     = new Dictionary<TagIdKey, Tag>();
        /// <summary>
        /// Ids that already received an end tag; a second end tag for the same id is rejected, so
        /// only the first one sets EndLine.
        /// </summary>
        private  HashSet  <TagIdKey      > mEndTags  = new HashSet<TagIdKey   >();
        private int mLineIndex;


        private ILineCommentProcessor mCommentProcessor;
        private TagParser mTagParser;

        /// <summary>
        /// Constructor initializes new instance.
        /// </summary>
		/// <param name="commentProcessor"></param>
		/// <param name="tagParser"></param>
		/// <exception cref="ArgumentNullException">commentProcessor or tagParser null</exception>
        public TagParseStream(ILineCommentProcessor commentProcessor, TagParser tagParser)
        {
            if (commentProcessor == null) { throw new ArgumentNullException("commentProcessor"); }
            if (tagParser        == null) { throw new ArgumentNullException("tagParser"); }

            mCommentProcessor = commentProcessor;
            mTagParser = tagParser;

            ParseErrors = new ReadOnlyCollection<TagParseError>(mParseErrors);
        }

        /// <summary>
		///	Parse one code's line.
        /// </summary>
        /// <param name="codeLine"></param>
        public void AddLine(string codeLine)
        {
            LineComment lineComment = mCommentProcessor.TryExtractComment(codeLine);
            if (lineComment != null)
            {
                // Start-tag recognition takes precedence; end-tag parsing is tried only when the
                // comment does not look like a start tag.
                if (!TryParseStartTag(lineComment))
                {
                    TryParseEndTag(lineComment);
                }
            }

            // Incremented for every line, including lines without a comment, so indices match the
            // caller's lines.
            mLineIndex++;
        }

        /// <summary> May reformat the starting comment to hide internal data from user </summary>
        private bool TryParseStartTag(LineComment lineComment)
        {
            if (mTagParser.IsTag(lineComment.Comment))
            {
                var parseResult = mTagParser.ParseTag(lineComment.Comment);
                if (parseResult.IsSuccess)
                {
                    Tag tag = parseResult.Tag;
                    TagIdKey tagId = new TagIdKey(tag);
                    // On a duplicate id the first tag is kept and the later one is only reported.
                    if (mTags.ContainsKey(tagId))
                    {
                        mParseErrors.Add(new TagParseError(mLineIndex, lineComment.StartColumn, string.Format("Duplicate tag with id='{0} {1}' has been found", tag.Creator, tag.DateCreated.ToString("o"))));
                    }
                    else
                    {
                        tag.StartLine = mLineIndex;
                        tag.EndLine = mLineIndex;
                        mTags.Add(tagId, tag);
                    }
                }
                else
                {
                    ConvertParseErrors(lineComment, parseResult.Errors);
                }

                // Returns true whenever the comment looks like a tag, even if parsing failed, so a
                // malformed start tag is never retried as an end tag.
                return true;
            }

            return false;
        }

        private void TryParseEndTag(LineComment lineComment)
        {
            if (mTagParser.IsEndTag(lineComment.Comment))
            {
                var parseResult = mTagParser.ParseEndTag(lineComment.Comment);
                if (parseResult.IsSuccess)
                {
                    TagIdKey tagId = new TagIdKey(parseResult.Creator, parseResult.DateCreated);
                    Tag tag;

                    // An end tag must come after its start tag; one seen earlier, or one with no
                    // start tag at all, is reported and ignored.
                    if (!mTags.TryGetValue(tagId, out tag))
                    {
                        mParseErrors.Add(new TagParseError(mLineIndex, lineComment.StartColumn, string.Format("Missing start tag for end tag with id='{0} {1}'", parseResult.Creator, parseResult.DateCreated.ToString("o"))));
                        return;
                    }

                    if (mEndTags.Contains(tagId))
                    {
                        mParseErrors.Add(new TagParseError(mLineIndex, lineComment.StartColumn, string.Format("Duplicate end tag with id='{0} {1}' has been found", tag.Creator, tag.DateCreated.ToString("o"))));
                        return;
                    }
                    mEndTags.Add(tagId);

                    tag.EndLine = mLineIndex;
                }
                else
                {
                    ConvertParseErrors(lineComment, parseResult.Errors);
                }
            }
        }

        private void ConvertParseErrors(LineComment lineComment, IList<TagParseError> errors)
        {

            foreach (var error in errors)
            {
                // Parser errors are relative to the comment; this moves them to the stream's line
                // and shifts the column by the comment's start, changing the error objects in
                // place. Example: column 4 in a comment starting at column 10 becomes 14.
                error.Line = mLineIndex;
                error.Column += lineComment.StartColumn;
                mParseErrors.Add(error);
            }
        }
    }
}
