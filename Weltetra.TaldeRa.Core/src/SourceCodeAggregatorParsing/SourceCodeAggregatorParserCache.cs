/*
 * Memoizes parsers by file extension for the lifetime of one cache instance. On a miss, it asks
 * the shared factory for a parser. It then stores that single parser under every extension its
 * provider declares, so sibling extensions reuse it without creating another.
 * GetSourceCodeAggregatorParser is the throwing form of the Try method.
 */
using System;
using System.Collections.Generic;

namespace Weltetra.TaldeRa.Core.SourceCodeAggregatorParsing
{
    public class SourceCodeAggregatorParserCache
    {
        #region Fields (1) 

        /// <summary>
        /// Keys are lower-case extensions without a dot, such as "csproj".
        /// </summary>
        private Dictionary<string, ISourceCodeAggregatorParser> mParsersByFileExtension = new Dictionary<string, ISourceCodeAggregatorParser>();

        #endregion Fields 

        #region Public Methods (2) 

        public ISourceCodeAggregatorParser GetSourceCodeAggregatorParser(string fileExtension)
        {
            ISourceCodeAggregatorParser parser;
            if (TryGetSourceCodeAggregatorParser(fileExtension, out parser))
                return parser;

            // Reached only when no provider handles the extension; null or whitespace input has
            // already thrown inside the Try call.
            throw new KeyNotFoundException(string.Format("A '{0}' for file extension '{1}' not found.", typeof(ISourceCodeAggregatorParserProvider), fileExtension));
        }
        public bool TryGetSourceCodeAggregatorParser(string fileExtension, out ISourceCodeAggregatorParser parser)
        {
            if (fileExtension == null)
                throw new System.ArgumentNullException("fileExtension");
            if (string.IsNullOrWhiteSpace(fileExtension))
                throw new System.ArgumentException("fileExtension is empty or contains only whitespaces");
            // The extension is trimmed and lower-cased here, as the factory does, so
            // "CSPROJ" and "csproj" share one cache entry.
            fileExtension = fileExtension.Trim().ToLowerInvariant();
            // A hit returns the stored instance, so every caller of this cache gets the same
            // parser for an extension.
            if (mParsersByFileExtension.TryGetValue(fileExtension, out parser))
            {
                return true;
            }

            if (SourceCodeAggregatorParserFactory.Instance.TryCreateSourceCodeAggregatorParser(fileExtension, out parser))
            {
                // The lookup key is already trimmed and lower-case, which this factory method
                // needs, because it does not normalize its argument.
                foreach (var provideFileExtension in SourceCodeAggregatorParserFactory.Instance.GetSupportedFileExtensionsOfParser(fileExtension))
                {
                   mParsersByFileExtension.Add(provideFileExtension, parser); 
                }
                return true;
            }

            // Unsupported extensions give false and a null parser, and nothing is cached, so a
            // repeated miss asks the factory again.
            parser = null;
            return false;
        }

        #endregion Public Methods 
    }
}
