/*
 * Parses a normal-format diff (headers such as 2,4c2,5 followed by marked content lines) into a
 * read-only list of DiffChange values, then replays them over a text to produce the edited lines.
 * The constructor runs ParseCodeChanges once. That method matches each header with changeFilter,
 * turns its one-based numbers into zero-based indices and reads the content lines that follow from
 * the same StringReader, so each header must come directly before its body. Apply walks the source
 * with a single cursor. For each change in list order it copies untouched lines, inserts
 * AfterLines and skips BeforeLines, and at the end it copies whatever source is left.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Text.RegularExpressions;

namespace Weltetra.TaldeRa.Core.UnixDiff
{
    public class UnixFormatDiff
    {
        /// <summary>
        /// Captures the before range, the one-letter operation and the after range of a header,
        /// with the end of each range optional, so both '5a6' and '5,7c5,8' match. The pattern is
        /// anchored only at the start, so trailing text after a header is ignored.
        /// </summary>
        private static Regex changeFilter = new Regex(@"^(?<BeforeStart>\d+)(,(?<BeforeEnd>\d+))?(?<ChangeType>[a-z])(?<AfterStart>\d+)(,(?<AfterEnd>\d+))?"
            , RegexOptions.IgnoreCase | RegexOptions.Multiline);

        private static readonly string ParsingErrorTemplate = "Unable to parse given unix diff - {0}";

        public ReadOnlyCollection<DiffChange> Changes { get; private set; }

        /// <summary>
        /// An empty diff is rejected with the same exception as null. A non-empty diff that
        /// contains no header still parses and gives zero changes.
        /// </summary>
        public UnixFormatDiff(string diff)
        {
            if (string.IsNullOrEmpty(diff)) throw new ArgumentNullException("diff");

            this.Changes = new ReadOnlyCollection<DiffChange>(ParseCodeChanges(diff));
        }

        public override string ToString()
        {
            return string.Format("{0} changes", Changes.Count);
        }

        /// <summary>
        /// StringReader.ReadLine ends a line at '\n', '\r\n' or '\r', and a trailing newline adds
        /// no empty last line. An empty string becomes an empty list.
        /// </summary>
        public List<string> Apply(string text)
        {
            var textLines = new List<string>();

            using (var sourceReader = new StringReader(text))
            {
                var textLine = sourceReader.ReadLine();
                while (textLine != null)
                {
                    textLines.Add(textLine);
                    textLine = sourceReader.ReadLine();
                }
            }

            return Apply(textLines);
        }

        /// <summary>
        /// Changes are applied in list order against one forward-only cursor, so they must be
        /// sorted by before line and must not overlap. With no changes, the caller gets back the
        /// same list instance, not a copy.
        /// </summary>
        public List<string> Apply(List<string> textLines)
        {
            if (textLines == null) throw new ArgumentNullException("textLines");
            if (this.Changes.Count == 0) return textLines;

            var result = new List<string>(textLines.Count);

            var srcTextIndex = 0;

            foreach (var change in this.Changes)
            {
                // Throws when every source line is already consumed while a delete or change is still
                // pending, so a diff longer than the text fails instead of reading past the end.
                if (change.ChangeType != DiffChangeType.Add)
                    this.CheckIndexInSrcText(srcTextIndex, textLines);

                // Indexování začíná od 0, ale Diff začíná od 1, proto v případě AppendRow je nutné přiřdát +1
                var limit = change.ChangeType == DiffChangeType.Add ? change.BeforeStartLine + 1 : change.BeforeStartLine;
                while (srcTextIndex < limit)
                {
                    this.CheckIndexInSrcText(srcTextIndex, textLines);

                    result.Add(textLines[srcTextIndex]);
                    srcTextIndex++;
                }

                switch (change.ChangeType)
                {
                    // na pozici BeforeStartLine se předkládá nový text
                    case DiffChangeType.Add:
                        result.AddRange(change.AfterLines);
                        break;

                    // mažeme text `BeforeStartLine` až `BeforeEndLine`
                    case DiffChangeType.Delete:
                        // Deleted lines are skipped by count only. Their recorded text is never
                        // compared with the source.
                        srcTextIndex += change.BeforeLines.Count;
                        break;

                    // na pozici BeforeStartLine se předkládá nový text a pozici se posouvá o počet mazaných řádků
                    case DiffChangeType.Change:
                        // The new lines are written first, and then the cursor moves past the
                        // replaced source lines.
                        result.AddRange(change.AfterLines);
                        srcTextIndex += change.BeforeLines.Count;
                        break;
                    default:
                        throw new ArgumentException("Unknown change type");
                }
            }

            // Copies everything that follows the last change.
            while (srcTextIndex < textLines.Count)
            {
                this.CheckIndexInSrcText(srcTextIndex, textLines);

                result.Add(textLines[srcTextIndex]);
                srcTextIndex++;
            }

            return result;
        }

        private int CheckIndexInSrcText(int index, IList<string> textLines)
        {
            // Equality with the count means the diff needs a source line that the text does not
            // have.
            if (index == textLines.Count) throw new ArgumentException("Is is not possible to apply diff on a given text becasue the end of source text has been reached before completing the diff");

            return index + 1;
        }

        private List<DiffChange> ParseCodeChanges(string diff)
        {
            var codeChanges = new List<DiffChange>();

            using (var reader = new StringReader(diff))
            {
                var readLine = reader.ReadLine();
                while (readLine != null)
                {
                    var match = changeFilter.Match(readLine);
                    if (match.Success)
                    {
                        var changeType = this.ParseChangeType(match.Groups["ChangeType"].Value[0]);
                        // For example '0a1' yields -1 here, which Apply turns into an insertion
                        // before the first line.
                        var oldFrom = int.Parse(match.Groups["BeforeStart"].Value) - 1; // because of indexing in List<T> from 0
                        // minus because of indexing in List<T> from 0
                        var oldTo = TryGetGroupIntValue(match, "BeforeEnd", oldFrom); 
                        var newFrom = int.Parse(match.Groups["AfterStart"].Value) - 1;  // -1 because of indexing in List<T> from 0
                        // minus becasue of indexing in List<T> from 0
                        var newTo  = TryGetGroupIntValue(match, "AfterEnd", newFrom);

                        // Ranges are inclusive, so '5,7' becomes 4 and 6 and counts three lines,
                        // while a single number counts one.
                        var beforeLineCnt = oldTo - oldFrom + 1;
                        var afterLineCnt = newTo - newFrom + 1;

                        List<string> beforeLines = null;
                        List<string> afterLines = null;
                        
                        // An add has no old lines in its body, so its before count is never used
                        // to read. A delete has no new lines. For a change, the old block must be
                        // followed by a line that is exactly '---' before the new block starts.
                        if (DiffChangeType.Add != changeType)
                        {
                            beforeLines = this.ReadChangeContentLines(reader, beforeLineCnt);

                            if (DiffChangeType.Change == changeType)
                            {
                                var changeSectionSeparator = reader.ReadLine();
                                if((changeSectionSeparator == null) || ("---" != changeSectionSeparator))
                                    throw new ArgumentException(string.Format(ParsingErrorTemplate, "Missing '---' delimiter"));
                            }
                        }

                        if (DiffChangeType.Delete != changeType)
                        {
                            afterLines = this.ReadChangeContentLines(reader, afterLineCnt);
                        }


                        codeChanges.Add(new DiffChange(ParseChangeType(match.Groups["ChangeType"].Value[0]), oldFrom, oldTo, newFrom, newTo, beforeLines, afterLines));
                    }
                    readLine = reader.ReadLine();
                }
            }

            return codeChanges;
        }

        private List<string> ReadChangeContentLines(StringReader reader, int lineCnt)
        {
            var result = new List<string>(lineCnt);
            for (int i = 0; i < lineCnt; i++)
            {
                var sourceTextLine = reader.ReadLine();
                // A body shorter than the header's count fails, and so does a '---' that appears
                // too early.
                if ((sourceTextLine == null) || (sourceTextLine == "---"))
                    throw new ArgumentException(string.Format(ParsingErrorTemplate, "Incorrect number of changed lines."));

                // Strips the two-character marker such as '< ' or '> '. A content line shorter
                // than two characters makes Substring throw.
                result.Add(sourceTextLine.Substring(2));
            }
            return result;
        }

        private DiffChangeType ParseChangeType(char changeType)
        {
            // Only lowercase letters are mapped. An uppercase letter, which the case-insensitive
            // header pattern still accepts, ends parsing with NotSupportedException.
            switch (changeType)
            {
                case 'a': return DiffChangeType.Add;
                case 'c': return DiffChangeType.Change;
                case 'd': return DiffChangeType.Delete;
                default: 
                    throw new NotSupportedException(string.Format("Exception type could be only a, c or d. There was {0} parsed.", changeType));
            }
        }

        private int TryGetGroupIntValue(Match match, string groupName, int defaultValue)
        {
            var group = match.Groups[groupName];
            // A present value is made zero-based like the start. The default is already zero-based
            // and is returned unchanged.
            if (group.Success) return (int.Parse(group.Value) - 1);     

            return defaultValue;
        }
    }
}
