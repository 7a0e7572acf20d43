/*
 * One project entry read from a solution file: its name, the project file path, the project GUID
 * and the ProjectType resolved from its type GUID, all set once by the constructor.
 */
using System.Diagnostics;

namespace Weltetra.TaldeRa.Core.Parsers.VisualStudio
{
	[DebuggerDisplay("{Name}, {ProjectType}")]
	public class SolutionProjectInfo
	{
		public string Name { get; private set; }

		public string FileName { get; private set; }

		public string Guid { get; private set; }

		public ProjectType ProjectType { get; private set; }

		internal SolutionProjectInfo(string name, string fileName, string guid, ProjectType projectType)
		{
			Name = name;
			FileName = fileName;
			Guid = guid;
			ProjectType = projectType;
		}
	}
}
