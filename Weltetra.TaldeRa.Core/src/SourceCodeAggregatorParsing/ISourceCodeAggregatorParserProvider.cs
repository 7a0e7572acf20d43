/*
 * Factory that states which file extensions and aggregator kind it handles, and creates a matching
 * parser.
 */
using System.Collections.Generic;
namespace Weltetra.TaldeRa.Core.SourceCodeAggregatorParsing
{
	public interface ISourceCodeAggregatorParserProvider
	{
		IEnumerable<string> FileExtensions { get; }
		SourceCodeAggregatorType AggregatorType { get; }

		ISourceCodeAggregatorParser CreateSourceCodeAggregatorParser();
	}
}
