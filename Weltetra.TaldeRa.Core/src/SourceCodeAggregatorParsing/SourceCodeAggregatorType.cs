/*
 * Kind of source code aggregator: a project or a solution.
 */
namespace Weltetra.TaldeRa.Core.SourceCodeAggregatorParsing
{
	public enum SourceCodeAggregatorType
	{
		Project = 0,
		Solution = 1
	}
}
