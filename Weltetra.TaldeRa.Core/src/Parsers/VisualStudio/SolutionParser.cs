/*
 * Reads a .sln file as plain text and matches every Project(...) entry with one regex. Each match
 * becomes a SolutionProjectInfo holding the name, the project path made absolute against the
 * solution's folder, the project GUID and the ProjectType looked up from the type GUID.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace Weltetra.TaldeRa.Core.Parsers.VisualStudio
{
	[Obsolete("This parser is deprecated. Use classes in the Core.SourceCodeAggregatorParsing namespace instead.")]
	public static class SolutionParser
	{
		/// <summary>
		/// Captures the four quoted values of an entry such as Project("{type}") = "App",
		/// "App\App.csproj", "{guid}". Each group needs at least one character, so an entry with an
		/// empty quoted value is not matched.
		/// </summary>
		private static readonly Regex mRegex = new Regex(@"Project\(""(?<ProjectTypeGuid>[^""]+)""[^=]+=\s*""(?<ProjectName>[^""]+)""\s*,\s*""(?<ProjectFileName>[^""]+)""\s*,\s*""(?<ProjectGuid>[^""]+)""");

		public static SolutionInfo Parse(string solutionFileName)
		{
			List<SolutionProjectInfo> projects = new List<SolutionProjectInfo>();

			var content = File.ReadAllText(solutionFileName);
			var matches = mRegex.Matches(content);
			string directoryName = Path.GetDirectoryName(solutionFileName);

			foreach (Match m in matches)
			{
				var projectName = m.Groups["ProjectName"].Value;
				var projectFileName = m.Groups["ProjectFileName"].Value;
				var projectGuid = m.Groups["ProjectGuid"].Value;
				var projectType = ProjectTypes.GetProjectType(m.Groups["ProjectTypeGuid"].Value);

				// Relative paths are resolved against the solution's folder, so App\App.csproj in
				// C:\src becomes C:\src\App\App.csproj. Rooted paths are kept as they are.
				if (!Path.IsPathRooted(projectFileName))
				{
					projectFileName = Path.Combine(directoryName, projectFileName);
				}

				projects.Add(new SolutionProjectInfo(projectName, projectFileName, projectGuid, projectType));
			}

			return new SolutionInfo(solutionFileName, projects);
		}
	}
}
