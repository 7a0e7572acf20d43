namespace Weltetra.TaldeRa.Tagging.Core
{
    /// <summary>
    /// A comment found in a line of code by an <see cref="ILineCommentProcessor"/>.
    /// </summary>
    public class LineComment
    {
        /// <summary>
        /// Text of the comment without the comment marker and without surrounding whitespace.
        /// </summary>
        public string Comment { get; private set; }

        /// <summary>
        /// 0-based column in the line where <see cref="Comment"/> starts.
        /// </summary>
        public int StartColumn { get; private set; }

        public LineComment(string comment, int startColumn)
        {
            Comment = comment;
            StartColumn = startColumn;
        }
    }
}
