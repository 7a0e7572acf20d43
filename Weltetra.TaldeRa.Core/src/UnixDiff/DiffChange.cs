using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Weltetra.TaldeRa.Core.UnixDiff
{
    /// <summary>
    /// Records a change done by a diff 
    /// </summary>
    public class DiffChange
    {
        /// <summary>
        /// Gets a type of change.
        /// </summary>
        /// <value>The type of change.</value>
        public DiffChangeType ChangeType { get; private set; }

        /// <summary>
        /// Gets a start line in the first version of compare texts.
        /// </summary>
        /// <value>The start position.</value>
        public int BeforeStartLine { get; private set; }

        /// <summary>
        /// Gets an end line in the first version of compare texts.
        /// </summary>
        /// <value>The end position.</value>
        public int BeforeEndLine { get; private set; }

        /// <summary>
        /// Gets a start line in second version of compare texts.
        /// </summary>
        /// <value>The start line.</value>
        public int AfterStartLine { get; private set; }

        /// <summary>
        /// Gets an end line in second version of compare texts.
        /// </summary>
        /// <value>The end line.</value>
        public int AfterEndLine { get; private set; }

        /// <summary>
        /// Gets lines 
        /// </summary>
        /// <value>The before lines.</value>
        public ReadOnlyCollection<string> BeforeLines { get; private set; }

        /// <summary>
        /// Gets the after lines.
        /// </summary>
        /// <value>The after lines.</value>
        public ReadOnlyCollection<string> AfterLines { get; private set; }


        /// <summary>
        /// Initializes a new instance of the <see cref="DiffChange"/> class.
        /// </summary>
        /// <param name="changeType">Type of the change.</param>
        /// <param name="beforeStartLine">The before position.</param>
        /// <param name="beforeEndLine">The before length.</param>
        /// <param name="afterStartLine">The after position.</param>
        /// <param name="afterEndLine">The after length.</param>
        public DiffChange(
            DiffChangeType changeType,
            int beforeStartLine,
            int beforeEndLine,
            int afterStartLine,
            int afterEndLine,
            List<string> beforeLines,
            List<string> afterLines)
        {
            // A null list becomes empty, so BeforeLines and AfterLines are never null. The given
            // list is wrapped, not copied, so later changes to it by the caller show through.
            BeforeLines = new ReadOnlyCollection<string>( beforeLines ?? new List<string>() );
            AfterLines = new ReadOnlyCollection<string>( afterLines ?? new List<string>() );
            // Line ranges are inclusive, so lines 3 to 5 need 3 lines. An Add has no before lines,
            // so its before range is not checked.
            if (DiffChangeType.Add != changeType && BeforeLines.Count != (beforeEndLine - beforeStartLine + 1))
            {
                throw new ArgumentException("Number os BeforeLines doesn't match with (beforeEndLine - beforeStartLine + 1)");
            }
            // Likewise a Delete has no after lines, so its after range is not checked.
            if (DiffChangeType.Delete != changeType && AfterLines.Count != (afterEndLine - afterStartLine + 1))
            {
                throw new ArgumentException("Number os BeforeLines doesn't match with (beforeEndLine - beforeStartLine + 1)");
            }
            ChangeType = changeType;
            BeforeStartLine = beforeStartLine;
            BeforeEndLine = beforeEndLine;
            AfterStartLine = afterStartLine;
            AfterEndLine = afterEndLine;
        }

        /// <summary>
        /// Pro ladení.
        /// </summary>
        /// <returns>A <see cref="System.String">String</see> that represents this instance.</returns>
        public override string ToString()
        {
            // For example "Delete - before(3, 5) after (2, 2)".
            return string.Format("{0} - before({1}, {2}) after ({3}, {4})",
                                 ChangeType, BeforeStartLine, BeforeEndLine, AfterStartLine, AfterEndLine);
        }
    }
}
