using Weltetra.TaldeRa.Tagging.Core;
using Weltetra.TaldeRa.Tagging.Core.VisualStudio;
using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.Text.Classification;
using Microsoft.VisualStudio.Text.Editor;
using Microsoft.VisualStudio.Text.Operations;
using System;
using System.Linq;

namespace Weltetra.TaldeRa.Tagging.VsExtension
{
    /// <summary>
    /// Helpers that work out where the caret sits relative to a "//" tag comment on its own line.
    /// </summary>
    public static class TagHelper
    {
        /// <summary>
        /// Only InText and InAttributeValue set tagType; tagAttributeInfo is non-null only for
        /// InAttributeValue. Every other result nulls both out values.
        /// </summary>
        public static InTagCommentPosition GetInTagCommentPosition(ITextView textView, IClassifier classifier, ITextStructureNavigator structureNavigator, out TagType tagType, out TagAttributeInfo tagAttributeInfo)
        {
            SnapshotPoint? caretPoint = GetCaretPoint(textView);

            if (caretPoint != null)
            {
                ITextSnapshotLine line = caretPoint.Value.GetContainingLine();
                var lineSpans = classifier.GetClassificationSpans(new SnapshotSpan(line.Start, line.Length));

                // Takes the rightmost comment span, so a line with code before a trailing comment
                // still uses the comment. The classification name is lowercased, so "Comment"
                // matches too.
                var commentSpan = lineSpans.Where(span => span.ClassificationType.Classification.ToLower() == "comment")
                    .OrderByDescending(span => span.Span.Start.Position)
                    .FirstOrDefault();

                // The comment span can be null, for example when the line is just
                // blank space after the tags like this: "// <tag comment lines> $$". 
                if (commentSpan != null && commentSpan.Span.GetText().StartsWith("//"))
                {
                    // Adding 2 skips the "//" itself, so a caret inside the slashes is not in the
                    // comment.
                    int lineCommentStart = commentSpan.Span.Start.Add(2).Position;

                    // Check if in comment
                    if (caretPoint.Value.Position >= lineCommentStart)
                    {
                        // position of the first character after spaces that follow the "//"
                        var commentStartPosition = GetPastWhitespacesPosition(line, lineCommentStart);

                        // Check if at the beginning, which means it's essentially in comment
                        if (caretPoint.Value.Position >= lineCommentStart && caretPoint.Value.Position <= commentStartPosition)
                        {
                            tagType = null;
                            tagAttributeInfo = null;
                            return InTagCommentPosition.AtBeginning;
                        }

                        // Check if right at the tag type word
                        var commentWord = structureNavigator.GetExtentOfWord(caretPoint.Value.Add(-1)).Span;

                        // The word ending just before the caret starts at the first non-space
                        // character. The user is therefore still typing the first word, the tag
                        // type.
                        if (commentWord.Start == commentStartPosition)
                        {
                            tagType = null;
                            tagAttributeInfo = null;
                            return InTagCommentPosition.AtTagType;
                        }

                        // Check if the caret is in a tag type
                        var currentTagProfile = TagProfileManager.Instance.ActiveTagProfile;
                        // The tag type is the word at the first non-space character. It is matched
                        // case-insensitively against the active profile.
                        var tagTypeWord = structureNavigator.GetExtentOfWord(new SnapshotPoint(textView.TextSnapshot, commentStartPosition)).Span;
                        string tagTypeString = textView.TextSnapshot.GetText(tagTypeWord);

                        // With no active profile, or a first word that is not a known tag type,
                        // control falls through to NotInTagComment.
                        if (currentTagProfile != null && currentTagProfile.TagTypesByName.TryGetValue(tagTypeString.ToLower(), out tagType))
                        {
                            // Checking for attribute value
                            bool isInAttributeValue = IsInAttributeValue(line, caretPoint.Value.Position, tagType, out tagAttributeInfo);

                            // The position after tag type
                            if (!isInAttributeValue)
                            {
                                return InTagCommentPosition.InText;
                            }
                            else
                            {
                                return InTagCommentPosition.InAttributeValue;
                            }
                        }
                    }
                }
            }

            tagType = null;
            tagAttributeInfo = null;
            return InTagCommentPosition.NotInTagComment;
        }

        public static SnapshotPoint? GetCaretPoint(ITextView textView)
        {
            // Maps the caret through projection buffers to the first underlying non-projection
            // buffer. The result is null when no such point exists.
            return textView.Caret.Position.Point.GetPoint(textBuffer => !textBuffer.ContentType.IsOfType("projection"), PositionAffinity.Predecessor);
        }

        /// <summary>Since parameter <paramref name="startPositionInSnapshot"/>,
        /// iterates over <paramref name="line"/>'s characters till it hits a non-space
        /// character. Returns the non-space position in the text snapshot scale.</summary>
        private static int GetPastWhitespacesPosition(ITextSnapshotLine line, int startPositionInSnapshot)
        {
            // Converts the snapshot position to an index within the line. Only ' ' is skipped, so
            // a tab counts as text. Example: the line starts at 100, startPosition is 102 and the
            // line is "//   tag"; index 2 advances to index 5, so 105 is returned.
            int lineCommentStart = startPositionInSnapshot - line.Start.Position;
            string lineText = line.GetText();

            for (int i = lineCommentStart; i < lineText.Length; i++)
            {
                if (lineText[i] != ' ')
                {
                    return line.Start.Position + i;
                }
            }

            // If the rest of the line is all spaces, the start position itself is returned.
            return startPositionInSnapshot;
        }

        private static bool IsInAttributeValue(ITextSnapshotLine line, int caretPosition, TagType tagType, out TagAttributeInfo tagAttribute)
        {
            string lineText = line.GetText();
                
            int lineCaretPosition = caretPosition - line.Start.Position;
            // The scan starts at caret - 1, the character just typed. A ')' stops it, so a caret
            // after a closed value is not inside it.
            int parethesisOpeningIndex = IndexOfCharToLeft('(', lineText, lineCaretPosition - 1, ')');

            if (parethesisOpeningIndex != -1)
            {
                // This scan has no stop character. Whatever lies between the nearest '#' and the
                // '(' becomes the name, and the lookup below decides.
                int hashIndex = IndexOfCharToLeft('#', lineText, parethesisOpeningIndex - 1);

                if (hashIndex != -1)
                {
                    string attributeName = lineText.Substring(hashIndex + 1, parethesisOpeningIndex - hashIndex - 1);

                    if (!string.IsNullOrWhiteSpace(attributeName))
                    {
                        if (tagType.AttributesByName.TryGetValue(attributeName.Trim().ToLower(), out tagAttribute))
                        {
                            return true;
                        }
                    }
                }
            }

            tagAttribute = null;
            return false;
        }

        /// <summary>Returns the index of the char found by iterating to left from <paramref name="startIndex"/>.  
        /// <param name="startIndex">Start searching from this index to the left.</param>
        /// <param name="charToFind">The character to find.</param>
        /// <param name="text">The text to search from.</param>
        /// <param name="failChar">If this character is encountered while iterating the string to left, the method stops. Default '\0' - iterates till the beginning of the string.</param>
        /// <returns>The found character index or -1 when the character wasn't found to the left without encountering <paramref name="failChar"/> or the beginning of the text.</returns>
        /// </summary>
        private static int IndexOfCharToLeft(char charToFind, string text, int startIndex, char failChar = '\0')
        {
            // A startIndex of -1 means no iterations, so -1 is returned. This happens when '(' is
            // at index 0.
            for (int i = startIndex; i >= 0; i--)
            {
                char c = text[i];

                if (c == charToFind)
                {
                    return i;
                }

                if (failChar != '\0' && c == failChar)
                {
                    return -1;
                }
            }

            return -1;
        }
    }
}
