using System.Collections.Generic;

namespace Weltetra.TaldeRa.Tagging.Core
{
    /// <summary>
    /// Management class for <see cref="ILineCommentProcessor"/>s, contains list of all implementations of <see cref="ILineCommentProcessor"/> and provides the right ones 
    /// to the user on <see cref="ILineCommentProcessor.SupportedFileExtensions"/> matching.
    /// </summary>
    public interface ILineCommentProcessorManager
    {
        /// <summary>
        /// Gets the processor that processes comments of files with extension <paramref name="fileExtension"/> and throws <see cref="KeyNotFoundException"/> if no such processor is found.
        /// </summary>
        /// <param name="fileExtension">The file extension.</param>
        /// <returns>The processor that supports the specified <paramref name="fileExtension"/></returns>
        ILineCommentProcessor GetProcessor(string fileExtension);

        /// <summary>
        /// Gets the processor that processes comments of files with extension <paramref name="fileExtension"/> and returns <code>null</code> if no such processor is found.
        /// </summary>
        /// <param name="fileExtension">The file extension.</param>
        /// <returns>The processor that supports the specified <paramref name="fileExtension"/></returns>
        ILineCommentProcessor TryGetProcessor(string fileExtension);

        /// <summary>
        /// Determines whether this instance has <see cref="ILineCommentProcessor"/> for <paramref name="fileExtension"/>.
        /// </summary>
        /// <param name="fileExtension">The file extension.</param>
        bool SupportsFileExtension(string fileExtension);
    }
}
