using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Weltetra.TaldeRa.Tagging.Core
{
    /// <summary>
    /// Enables checking of line and extracting comments from it. 
    /// </summary>
    public interface ILineCommentProcessor
    {
        /// <summary>
        /// Gets the supported file extensions.
        /// </summary>
        /// <remarks>The file extensions are without the leading dot, e.g. "cs".</remarks>
        ReadOnlyCollection<string> SupportedFileExtensions { get; }

        /// <summary>
        /// Checks if the line contains at least one comment.
        /// </summary>
        /// <param name="line">The line to check.</param>
        /// <returns><code>true</code> if contains, otherwise <code>false</code>.</returns>
        bool ContainsLineComment(string line);

        /// <summary>
        /// Tries to extract comment out of line.
        /// </summary>
        /// <param name="line">The line to extract comment out.</param>
        /// <returns><see cref="LineComment"/> containing information about the comment or <code>null</code> if no comment was found.</returns>
        /// <remarks>If the line contains more than one comment, only the first one is extracted.</remarks>
        LineComment TryExtractComment(string line);

        /// <summary>
        /// Extracts comment out of line.
        /// </summary>
        /// <param name="line">The line to extract comment out.</param>
        /// <returns><see cref="LineComment"/> containing information about the comment.</returns>
        /// <exception cref="KeyNotFoundException">Comment wasn't found in line.</exception>
        /// <remarks>If the line contains more than one comment, only the first one is extracted.</remarks>
        LineComment ExtractComment(string line);

        /// <summary>
        /// Encloses the text into comment according to rules of the current line comment processor.
        /// </summary>
        /// <param name="text">The text to enclose into comment.</param>
        string EncloseIntoComment(string text);
    }
}
