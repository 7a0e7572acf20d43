/*
 * Yields source code aggregations from an aggregator file, given how its file names are stored, or
 * from its text.
 */
using System.Collections.Generic;
namespace Weltetra.TaldeRa.Core.SourceCodeAggregatorParsing
{
	public interface ISourceCodeAggregatorParser
	{
		IList<SourceCodeAggregation> Parse(string fileName, SourceCodeFileNameType sourceCodeFileNameType);
		IList<SourceCodeAggregation> Parse(string aggregatorContent);
	}
}
