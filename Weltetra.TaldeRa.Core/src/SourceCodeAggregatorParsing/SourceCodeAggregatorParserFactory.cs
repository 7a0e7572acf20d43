/*
 * A process-wide singleton, built lazily on first access to Instance, that maps file extensions to
 * the ISourceCodeAggregatorParserProvider exports in ComponentCache.Default.Container. The
 * constructor indexes every provider's extensions, trimmed and lower-cased, and also keeps the
 * providers in the order they were returned for per-type listing. Lookups normalize their input
 * the same way, so "  CSPROJ " finds the csproj provider, except in
 * GetSupportedFileExtensionsOfParser, which expects an already-normalized key. Creating a parser
 * asks the provider for a new one each time; SourceCodeAggregatorParserCache sits in front to
 * reuse parsers.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Weltetra.TaldeRa.Core.SourceCodeAggregatorParsing
{
    public class SourceCodeAggregatorParserFactory
    {
        #region Fields (2) 

        /// <summary>
        /// Keys are trimmed, lower-cased extensions; each maps to the provider that declared it.
        /// </summary>
        private Dictionary<string, ISourceCodeAggregatorParserProvider> mProvidersByFileExtension;
        /// <summary>
        /// Kept separately, in export order, so GetSupportedFileExtensionsOfParsers can walk
        /// providers rather than extensions.
        /// </summary>
        private List<ISourceCodeAggregatorParserProvider> mProviders; 

        /// <summary>
        /// Lazy's default thread-safe mode runs the constructor once, even if several threads read
        /// Instance first at the same time. If the constructor throws, Lazy caches that exception,
        /// and every later Instance access rethrows it.
        /// </summary>
        private static readonly Lazy<SourceCodeAggregatorParserFactory> mInstance = new Lazy<SourceCodeAggregatorParserFactory>(() => new SourceCodeAggregatorParserFactory()); 

        #endregion Fields 

        #region Public Properties (2) 

        public static SourceCodeAggregatorParserFactory Instance
        {
            get { return mInstance.Value; } 
        }
        /// <summary>
        /// A snapshot of the normalized keys, taken once in the constructor.
        /// </summary>
        public ReadOnlyCollection<string> SupportedFileExtensions { get; private set; }

        #endregion Public Properties 

        #region Constructors (1) 

        private SourceCodeAggregatorParserFactory()
        {
            mProvidersByFileExtension = new Dictionary<string, ISourceCodeAggregatorParserProvider>();
            mProviders = new List<ISourceCodeAggregatorParserProvider>();
            foreach (var provider in ComponentCache.Default.Container.GetExportedValues<ISourceCodeAggregatorParserProvider>())
            {
                foreach (var fileExtension in provider.FileExtensions)
                {
                    // Dictionary.Add throws if two providers declare the same extension after
                    // normalization, so duplicates stop construction.
                    mProvidersByFileExtension.Add(fileExtension.Trim().ToLower(), provider);
                }
                mProviders.Add(provider);
            }
            // The keys are copied into a list, so this collection no longer changes.
            SupportedFileExtensions = new ReadOnlyCollection<string>(mProvidersByFileExtension.Keys.ToList());
        }

        #endregion Constructors 

        #region Public Methods (4) 

        public ISourceCodeAggregatorParser CreateSourceCodeAggregatorParser(string fileExtension)
        {
            ISourceCodeAggregatorParser sourceCodeAggregatorParser;
            if (TryCreateSourceCodeAggregatorParser(fileExtension, out sourceCodeAggregatorParser))
                return sourceCodeAggregatorParser;

            // Reached only for an unknown extension; invalid input has already thrown in the Try
            // call.
            throw new KeyNotFoundException(string.Format("A '{0}' for file extension '{1}' not found.", typeof(ISourceCodeAggregatorParserProvider), fileExtension));
        }
        public bool TryCreateSourceCodeAggregatorParser(string fileExtension, out ISourceCodeAggregatorParser parser)
        {
            if (fileExtension == null)
                throw new System.ArgumentNullException("fileExtension");
            if (string.IsNullOrWhiteSpace(fileExtension))
                throw new System.ArgumentException("fileExtension is empty or contains only whitespaces");
            ISourceCodeAggregatorParserProvider provider;
            // Normalization makes " Sln " and "sln" the same key.
            if (mProvidersByFileExtension.TryGetValue(fileExtension.Trim().ToLower(), out provider))
            {
                // A new parser is created per call; nothing is cached here.
                parser = provider.CreateSourceCodeAggregatorParser();
                return true;
            }

            parser = null;
            return false;
        }
        /// <exception cref="System.ArgumentNullException"><paramref name="fileExtension"/> is <see langword="null" />.</exception>
        /// <exception cref="System.ArgumentException"><paramref name="fileExtension"/> is empty or contains only whitespaces.</exception>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "In general usage, If conditions are sufficient.")]
        public bool IsFileExtensionSupported(string fileExtension)
        {
            if (fileExtension == null)
                throw new System.ArgumentNullException("fileExtension");
            if (string.IsNullOrWhiteSpace(fileExtension))
                throw new System.ArgumentException("fileExtension is empty or contains only whitespaces");
            // Lookup is after the same trim and lower-casing as the keys.
            return mProvidersByFileExtension.ContainsKey(fileExtension.Trim().ToLower());
        }
        /// <summary>
        /// Unlike the one-argument overload, null or whitespace input returns false instead of
        /// throwing.
        /// </summary>
        public bool IsFileExtensionSupported(string fileExtension, SourceCodeAggregatorType aggregatorType)
        {
            if (string.IsNullOrWhiteSpace(fileExtension))
                return false;
            ISourceCodeAggregatorParserProvider provider;
            // Both conditions must hold; for example, "sln" with SourceCodeAggregatorType.Project
            // gives false because its provider is Solution-type.
            return mProvidersByFileExtension.TryGetValue(fileExtension.Trim().ToLower(), out provider) && provider.AggregatorType == aggregatorType;
        }
        public ReadOnlyCollection<string> GetSupportedFileExtensionsOfParser(string fileExtension)
        {
            if (fileExtension == null)
                throw new System.ArgumentNullException("fileExtension");
            if (string.IsNullOrWhiteSpace(fileExtension))
                throw new System.ArgumentException("fileExtension is empty or contains only whitespaces");
            ISourceCodeAggregatorParserProvider provider;
            // The key is used as given, so the caller must pass a trimmed, lower-case extension;
            // "CSPROJ" reaches the KeyNotFoundException.
            if (mProvidersByFileExtension.TryGetValue(fileExtension, out provider))
            {
                // Returns every extension of the matching provider, including the one passed in,
                // as the provider declared them, in a new read-only copy.
                return new ReadOnlyCollection<string>(provider.FileExtensions.ToList());
            }
            throw new KeyNotFoundException(string.Format("A '{0}' for file extension '{1}' not found.", typeof(ISourceCodeAggregatorParserProvider), fileExtension));

        }

        /// <summary>
        /// The extensions are yielded lazily: providers are read when the result is enumerated, in
        /// export order, and each provider's extensions come out as declared, not normalized.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "It uses compiler generated logic to create a lazy enumerable.")]
        public IEnumerable<string> GetSupportedFileExtensionsOfParsers(SourceCodeAggregatorType aggregatorType)
        {
            foreach (var provider in mProviders)
            {
                if(provider.AggregatorType == aggregatorType)
                {
                    foreach (var fileExtension in provider.FileExtensions)
                    {
                        yield return fileExtension;
                    }
                }

            }
        }

        #endregion Public Methods 
    }
}
