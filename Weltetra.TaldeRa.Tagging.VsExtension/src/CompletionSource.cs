/*
 * Adds tag-related entries to the editor's completion list while the caret is inside a tag
 * comment. AugmentCompletionSession asks TagHelper where the caret sits in the comment.
 * GetApplicableTo then picks the text the chosen entry will replace, and GetCompletions picks the
 * entries for that position: tag type names, an end tag, the ID entry with '#'-prefixed attribute
 * names, or an attribute's valid values. Type and attribute names come from the active tag
 * profile, and TagParserCache's parser is used when scanning earlier lines for an open tag.
 * Nothing is added when no profile is active.
 */
using Weltetra.TaldeRa.Tagging.Core;
using Weltetra.TaldeRa.Tagging.Core.VisualStudio;
using Microsoft.VisualStudio.Language.Intellisense;
using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.Text.Classification;
using Microsoft.VisualStudio.Text.Editor;
using Microsoft.VisualStudio.Text.Operations;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Weltetra.TaldeRa.Tagging.VsExtension
{
    public class CompletionSource : ICompletionSource
    {
        private ITextBuffer mTextBuffer;
        /// <summary>
        /// Finds word extents for the replaced span here and, through TagHelper, for the tag type
        /// word.
        /// </summary>
        private ITextStructureNavigator mStructureNavigator;
        /// <summary>
        /// Lets TagHelper find the comment classification span on the caret's line.
        /// </summary>
        private IClassifier mClassifier;
        private bool mIsDisposed;
        /// <summary>
        /// One shared IdCompletion placed before the attribute entries; its getters compute their
        /// text on each read, so the single instance serves every session.
        /// </summary>
        private IdCompletion[] mIdCompletionEnumerable = new IdCompletion[] { new IdCompletion() };

        public CompletionSource(ITextBuffer textBuffer, ITextStructureNavigator structureNavigator, IClassifier classifier)
        {
            mTextBuffer = textBuffer;
            mStructureNavigator = structureNavigator;
            mClassifier = classifier;
        }

        public void AugmentCompletionSession(ICompletionSession session, IList<CompletionSet> completionSets)
        {
            // Only add tag type completions if there is a tag profile
            if (TagProfileManager.Instance.ActiveTagProfile != null)
            {
                ITextView textView = session.TextView;
                TagType tagType;
                TagAttributeInfo tagAttributeInfo;
                // For InText and InAttributeValue this also yields the matched tag type, and for
                // values the attribute; for the other outcomes both are null.
                var inTagCommentPosition = TagHelper.GetInTagCommentPosition(textView, mClassifier, mStructureNavigator, out tagType, out tagAttributeInfo);

                var caretPoint = TagHelper.GetCaretPoint(textView);

                // caretPoint is null when the caret has no point in a non-projection buffer.
                if (inTagCommentPosition != InTagCommentPosition.NotInTagComment && caretPoint != null)
                {
                    // Produce a set of completions to be added to all the other completion lists begins here.
                    var applicableTo = this.GetApplicableTo(textView, inTagCommentPosition, caretPoint.Value);
                    var completions  = this.GetCompletions(inTagCommentPosition, tagType, tagAttributeInfo, caretPoint.Value.GetContainingLine().LineNumber, textView);

                    // Add the new list here to the available completions with a title of "Tags".
                    completionSets.Add(new CompletionSet("Tags", "Tags", applicableTo, completions, null));
                }
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        #region Private methods

        protected virtual void Dispose(bool isDisposing)
        {
            if (!mIsDisposed)
            {
                mIsDisposed = true;
            }
        }

        /// <summary>
        /// Chooses the span the selected entry replaces. An empty span at the caret is used at a
        /// comment's beginning, after whitespace in text or a value, or right after '(' in a value,
        /// so the entry is inserted without replacing anything. Otherwise the span is the word just
        /// before the caret, widened one character left when that word follows '#'. For example,
        /// typing '#pu' and choosing '#put' replaces all three characters instead of leaving
        /// '##put'.
        /// </summary>
        private ITrackingSpan GetApplicableTo(ITextView textView, InTagCommentPosition inTagCommentPosition, SnapshotPoint caretPoint)
        {
            SnapshotPoint previousChar = caretPoint.Add(-1);

            if (inTagCommentPosition == InTagCommentPosition.AtBeginning ||
                ((inTagCommentPosition == InTagCommentPosition.InText || inTagCommentPosition == InTagCommentPosition.InAttributeValue) && char.IsWhiteSpace(previousChar.GetChar())))
            {
                return textView.TextSnapshot.CreateTrackingSpan(caretPoint.Position, 0, SpanTrackingMode.EdgeInclusive);
            }

            if (inTagCommentPosition == InTagCommentPosition.InAttributeValue && previousChar.GetChar() == '(')
            {
                return textView.TextSnapshot.CreateTrackingSpan(caretPoint.Position, 0, SpanTrackingMode.EdgeInclusive);
            }

            // AtTagType always reaches here, as do InText and InAttributeValue when the previous
            // character is neither whitespace nor '('.
            if (inTagCommentPosition == InTagCommentPosition.AtTagType ||
                inTagCommentPosition == InTagCommentPosition.InText ||
                inTagCommentPosition == InTagCommentPosition.InAttributeValue)
            {
                var extent = mStructureNavigator.GetExtentOfWord(previousChar).Span;

                // Checking for "#put(" to be included in the tracking span.
                SnapshotPoint charBeforeStart = extent.Start.Add(-1);

                if (charBeforeStart.GetChar() == '#')
                {
                    extent = new SnapshotSpan(charBeforeStart, extent.Length + 1);
                }

                return textView.TextSnapshot.CreateTrackingSpan(extent, SpanTrackingMode.EdgeInclusive);
            }

            // Reached for any position not handled above, such as NotInTagComment, which the
            // caller filters out first.
            throw new InvalidOperationException("Could not create the 'applicableTo' span for completions.");
        }

        /// <summary>
        /// Builds the entries for the position. At a comment's beginning it returns every tag type
        /// name, plus an end tag when an unclosed tag with an ID is found above. Right at the tag
        /// type word it returns only type names. After a known tag type it returns the ID entry
        /// followed by each attribute as '#name'. Inside an attribute value it returns that
        /// attribute's valid values, or an empty array when it has none.
        /// </summary>
        private IEnumerable<Completion> GetCompletions(InTagCommentPosition inTagCommentPosition, TagType tagType, TagAttributeInfo tagAttributeInfo, int lineIndex, ITextView textView)
        {
            if (inTagCommentPosition == InTagCommentPosition.AtBeginning)
            {
                var completions = GetTagTypeCompletions();

                var endTagCompletion = TryCreateEndTagCompletion(lineIndex, textView);

                if (endTagCompletion != null)
                {
                    completions.Add(endTagCompletion);
                }

                return completions;
            }
            else if (inTagCommentPosition == InTagCommentPosition.AtTagType)
            {
                return GetTagTypeCompletions();
            }
            else if (inTagCommentPosition == InTagCommentPosition.InText)
            {
                // Display and insertion text are both '#' plus the name, matching the span
                // GetApplicableTo widens over the '#'.
                var attributeCompletions = tagType.AttributesByName.Values
                    .Select(attribute => new { attribute, attributeNameWithPrefix = '#' + attribute.Name })
                    .Select(e => new Completion(e.attributeNameWithPrefix, e.attributeNameWithPrefix, e.attribute.Description, null, null));

                return mIdCompletionEnumerable.Concat(attributeCompletions);
            }
            else if (inTagCommentPosition == InTagCommentPosition.InAttributeValue)
            {
                // tagAttributeInfo is always set for InAttributeValue; a null ValidValues list
                // yields no entries.
                if (tagAttributeInfo.ValidValues != null)
                {
                    return tagAttributeInfo.ValidValues.Select(value => new Completion(value.Name, value.Name, value.Description, null, null)).ToList();
                }
                else
                {
                    return new Completion[0];
                }
            }

            throw new InvalidOperationException("Could not create the list of completions.");
        }

        private List<Completion> GetTagTypeCompletions()
        {
            return TagProfileManager.Instance.ActiveTagProfile.TagTypesByName.Values
                .Select(tagType => new Completion(tagType.Name, tagType.Name, tagType.Description, null, null))
                .ToList();
        }

        private Completion TryCreateEndTagCompletion(int lineIndex, ITextView textView)
        {
            ILineCommentProcessor commentProcessor = TryGetCommentProcessor();

            if (commentProcessor != null)
            {
                //Go up in the document until the matching tag is found.
                for (var lineNumber = lineIndex - 1; lineNumber >= 0; lineNumber--)
                {
                    var previousLine = textView.TextSnapshot.GetLineFromLineNumber(lineNumber).GetText();
                    var comment = commentProcessor.TryExtractComment(previousLine);

                    if (comment != null)
                    {
                        if (TagParserCache.Instance.ActiveProfileTagParser.IsEndTag(comment.Comment))
                        {
                            //If the matching tag if already closed, no need to close it again.
                            return null;
                        }

                        if (TagParserCache.Instance.ActiveProfileTagParser.IsTag(comment.Comment))
                        {
                            var previousTagParseResult = TagParserCache.Instance.ActiveProfileTagParser.ParseTag(comment.Comment);

                            if (previousTagParseResult.IsSuccess)
                            {
                                string foundTagId = TagCommentHelper.TryExtractTagIdString(comment.Comment, true);

                                if (foundTagId != null) //only close the tag, if it is an opening tag.
                                {
                                    var tagName = previousTagParseResult.Tag.TagType.Name;
                                    // The display text is the end tag name; the insertion text is
                                    // the full end tag carrying the same ID, so it pairs with the
                                    // opening tag.
                                    return new Completion(TagCommentHelper.CreateEndTagName(tagName), TagCommentHelper.CreateEndTag(tagName, foundTagId),
                                        "End token of a multiline tag.", null, null);
                                }
                            }

                            return null;
                        }
                    }
                }
            }

            return null;
        }

        private ILineCommentProcessor TryGetCommentProcessor()
        {
            // The comment processor belongs to this buffer's DocumentManager; when no manager
            // exists, null is returned and the end-tag search is skipped.
            DocumentManager documentManager = DocumentManagerProvider.TryGetDocumentManager(mTextBuffer);

            if (documentManager != null)
            {
                return documentManager.CommentProcessor;
            }

            return null;
        }

        #endregion Private methods
    }
}
