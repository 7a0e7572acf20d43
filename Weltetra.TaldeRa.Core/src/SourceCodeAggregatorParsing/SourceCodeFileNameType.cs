namespace Weltetra.TaldeRa.Core.SourceCodeAggregatorParsing
{
	/// <summary>
	/// Determines the way how filenames are stored either in solution or project file. 
	/// If they are stored as absolute paths or relative to current aggregator's directoy.
	/// </summary>
	public enum SourceCodeFileNameType
	{
		/// <summary>
		/// Paths in the aggregator are absolute or resolved against the aggregator's own directory.
		/// </summary>
		Absolute = 0,
		RelativeToAggregator = 1,
	}
}
