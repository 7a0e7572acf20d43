/*
 * The result of parsing a solution file: its path, its name (the file name without its extension)
 * and a read-only view of the project list the parser built.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;

namespace Weltetra.TaldeRa.Core.Parsers.VisualStudio
{
	[DebuggerDisplay("{Name}")]
	public class SolutionInfo
	{
		public string FileName { get; private set; }

		public string Name { get; private set; }

		public ReadOnlyCollection<SolutionProjectInfo> Projects { get; private set; }

		internal SolutionInfo(string fileName, IList<SolutionProjectInfo> projects)
		{
			FileName = fileName;
			Name = Path.GetFileNameWithoutExtension(fileName);
			Projects = new ReadOnlyCollection<SolutionProjectInfo>(projects);
		}
	}
}
