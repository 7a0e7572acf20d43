using System;
using System.Collections.Generic;

namespace Weltetra.TaldeRa.Tagging.Core
{
    /// <summary>
    /// Finds the <see cref="ILineCommentProcessor"/> for a file extension among the given processors.
    /// </summary>
    public class LineCommentProcessorManager : ILineCommentProcessorManager
    {
        private Dictionary<string, ILineCommentProcessor> mProcessorsByExtension = new Dictionary<string, ILineCommentProcessor>(StringComparer.OrdinalIgnoreCase);


        /// <summary>
        /// Constructor initializes new instance.
        /// </summary>
        /// <param name="processors">The processors; where two support the same extension, the first one is used.</param>
        /// <exception cref="ArgumentNullException">processors is null</exception>
        public LineCommentProcessorManager(IEnumerable<ILineCommentProcessor> processors)
        {
            if (processors == null) { throw new ArgumentNullException("processors"); }

            foreach (var processor in processors)
            {
                foreach (var extension in processor.SupportedFileExtensions)
                {
                    string key = NormalizeExtension(extension);
                    if (!mProcessorsByExtension.ContainsKey(key))
                    {
                        mProcessorsByExtension.Add(key, processor);
                    }
                }
            }
        }

        public ILineCommentProcessor GetProcessor(string fileExtension)
        {
            ILineCommentProcessor processor = TryGetProcessor(fileExtension);
            if (processor == null)
            {
                throw new KeyNotFoundException(string.Format("No line comment processor supports file extension '{0}'", fileExtension));
            }
            return processor;
        }

        public ILineCommentProcessor TryGetProcessor(string fileExtension)
        {
            ILineCommentProcessor processor;
            mProcessorsByExtension.TryGetValue(NormalizeExtension(fileExtension), out processor);
            return processor;
        }

        public bool SupportsFileExtension(string fileExtension)
        {
            return mProcessorsByExtension.ContainsKey(NormalizeExtension(fileExtension));
        }

        /// <summary>
        /// Extensions are compared without the leading dot and ignoring case, so "cs", ".cs" and
        /// ".CS" are the same; a null extension (a file without one) is the empty one.
        /// </summary>
        internal static string NormalizeExtension(string extension)
        {
            return (extension ?? string.Empty).TrimStart('.');
        }
    }
}
