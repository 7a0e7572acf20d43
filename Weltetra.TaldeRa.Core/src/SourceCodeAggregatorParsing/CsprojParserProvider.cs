/*
 * Exported through MEF as an ISourceCodeAggregatorParserProvider, it tells
 * SourceCodeAggregatorParserFactory that the "csproj" extension is a Project-type aggregator, and
 * it supplies a CsprojParser when asked.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;

namespace Weltetra.TaldeRa.Core.SourceCodeAggregatorParsing
{
    [Export(typeof(ISourceCodeAggregatorParserProvider))]
    public class CsprojParserProvider : ISourceCodeAggregatorParserProvider
    {
        #region Fields (1) 

        /// <summary>
        /// The extension is given without a dot; the factory trims and lower-cases it before using
        /// it as a key.
        /// </summary>
        private static readonly ReadOnlyCollection<string> mFileExtensions = new ReadOnlyCollection<string>(new[] 
                {
                    "csproj"
                });

        #endregion Fields 

        #region Public Properties (2) 

        public IEnumerable<string> FileExtensions
        {
            get { return mFileExtensions; }
        }
        public SourceCodeAggregatorType AggregatorType
        {
            get { return SourceCodeAggregatorType.Project; }
        }

        #endregion Public Properties 

        #region Public Methods (1) 

        public ISourceCodeAggregatorParser CreateSourceCodeAggregatorParser()
        {
            // Returns a new parser on each call; SourceCodeAggregatorParserCache is what reuses
            // one instance per extension.
            return new CsprojParser();
        }

        #endregion Public Methods 
    }
}
