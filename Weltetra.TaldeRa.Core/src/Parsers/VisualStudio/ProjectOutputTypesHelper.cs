/*
 * Maps the OutputType text from a project file to a ProjectOutputTypes value, ignoring letter case
 * and surrounding whitespace.
 */
using System;
using System.Collections.Generic;

namespace Weltetra.TaldeRa.Core.Parsers.VisualStudio
{
	public static class ProjectOutputTypesHelper
	{
		public static ProjectOutputTypes GetProjectOutputType(string valueInProjectFile)
		{
			ProjectOutputTypes type;
			// Null, blank or unlisted values all give Unknown. For example, " WinExe " becomes
			// winexe and maps to WindowsApplication.
			if (string.IsNullOrWhiteSpace(valueInProjectFile) || !mOutputTypesByProjectFileValues.TryGetValue(valueInProjectFile.Trim().ToLower(), out type))
			{
				return ProjectOutputTypes.Unknown;
			}
			return type;
		}

		/// <summary>
		/// The keys must stay lowercase, because lookups lowercase the input first.
		/// </summary>
		private static Dictionary<string, ProjectOutputTypes> mOutputTypesByProjectFileValues =
			new Dictionary<string, ProjectOutputTypes>
			{
				{ "winexe", ProjectOutputTypes.WindowsApplication },
				{ "exe", ProjectOutputTypes.ConsoleApplication },
				{ "library", ProjectOutputTypes.ClassLibrary }
			};
	}
}
