/*
 * Holds what a parser read from one C# project file: its path, the paths of the files in its
 * Compile items, its project GUID, its project type entries and its output type. Name is the file
 * name without its extension.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;

namespace Weltetra.TaldeRa.Core.Parsers.VisualStudio
{
	public class CSharpProjectInfo
	{
		public string FileName { get; private set; }

		public string Name { get; private set; }

		public ReadOnlyCollection<string> SourceCodeFileNames { get; private set; }

		public string Guid { get; private set; }

		public ProjectOutputTypes OutputType { get; private set; }

		public ReadOnlyCollection<ProjectType> ProjectTypes { get; private set; }

		internal CSharpProjectInfo(string fileName, IList<string> sourceCodeFileNames, string guid, IList<ProjectType> projectTypes, ProjectOutputTypes outputType)
		{
			FileName = fileName;
			// For example, C:\src\App\App.csproj gives the Name App.
			Name = Path.GetFileNameWithoutExtension(fileName);
			// ReadOnlyCollection wraps the given list without copying it, so changes the caller
			// makes to that list afterwards still show through here.
			SourceCodeFileNames = new ReadOnlyCollection<string>(sourceCodeFileNames);
			Guid = guid;
			ProjectTypes = new ReadOnlyCollection<ProjectType>(projectTypes);
			OutputType = outputType;
		}
	}
}
