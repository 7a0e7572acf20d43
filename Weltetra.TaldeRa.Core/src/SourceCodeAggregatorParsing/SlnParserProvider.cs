/*
 * Exported through MEF as an ISourceCodeAggregatorParserProvider, it tells
 * SourceCodeAggregatorParserFactory that the "sln" extension is a Solution-type aggregator, and it
 * supplies a new SlnParser each time one is requested.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;

namespace Weltetra.TaldeRa.Core.SourceCodeAggregatorParsing
{
    [Export(typeof(ISourceCodeAggregatorParserProvider))]
    public class SlnParserProvider : ISourceCodeAggregatorParserProvider
    {
        #region Fields (1) 

        /// <summary>
        /// The extension is given without a dot; the factory trims and lower-cases it before using
        /// it as a key.
        /// </summary>
        private static readonly ReadOnlyCollection<string> mFileExtensions = new ReadOnlyCollection<string>(new[] 
        {
            "sln"
        });

        #endregion Fields 

        #region Public Properties (2) 

        public IEnumerable<string> FileExtensions
        {
            get { return mFileExtensions; }
        }
        public SourceCodeAggregatorType AggregatorType
        {
            get { return SourceCodeAggregatorType.Solution; }
        }

        #endregion Public Properties 

        #region Public Methods (1) 

        public ISourceCodeAggregatorParser CreateSourceCodeAggregatorParser()
        {
            return new SlnParser();
        }

        #endregion Public Methods 
    }
}
