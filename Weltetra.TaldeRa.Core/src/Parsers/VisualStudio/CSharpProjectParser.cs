using System;
using System.IO;
using System.Xml;

namespace Weltetra.TaldeRa.Core.Parsers.VisualStudio
{
	[Obsolete("This parser is deprecated. Use classes in the Core.SourceCodeAggregatorParsing namespace instead.")]
	public static class CSharpProjectParser
	{
		/// <summary>
		/// Gets an instance of CSharpProjectInfo class from a C# project file.
		/// </summary>
		/// <param name="projectFileName">The fully qualified name of the Visual Studio project file to parse.</param>
		/// <param name="sourceCodeFileNamesToAbsolutePaths">False to leave paths of source code files in the form of relative paths written in the project file.
		/// True to convert the source code file paths from relative ones to absolute ones.</param>
		/// <returns>An instance of CSharpProjectInfo class.</returns>
		public static CSharpProjectInfo Parse(string projectFileName, bool sourceCodeFileNamesToAbsolutePaths = true)
		{
			if (string.IsNullOrEmpty(projectFileName))
			{
				throw new ArgumentException("'projectFileName' cannot be null or empty");
			}

			XmlDocument xmlDoc = new XmlDocument();
			// With no resolver, loading never fetches DTDs or external entities that the file
			// refers to.
			xmlDoc.XmlResolver = null;
			xmlDoc.Load(projectFileName);

			return Parse(xmlDoc, projectFileName, sourceCodeFileNamesToAbsolutePaths);
		}

		/// <summary>
		/// Gets an instance of CSharpProjectInfo class from a C# project file.
		/// </summary>
		/// <param name="projectFileContent">A stream containing the content of the Visual Studio project file to parse.</param>
		/// <param name="projectFileName">The fully qualified name of the Visual Studio project file.</param>
		/// <param name="sourceCodeFileNamesToAbsolutePaths">False to leave paths of source code files in the form of relative paths written in the project file.
		/// True to convert the source code file paths from relative ones to absolute ones.</param>
		/// <returns>An instance of CSharpProjectInfo class.</returns>
		public static CSharpProjectInfo Parse(Stream projectFileContent, string projectFileName, bool sourceCodeFileNamesToAbsolutePaths = true)
		{
			if (projectFileContent == null)
			{
				throw new ArgumentNullException("projectFileContent");
			}

			if (string.IsNullOrEmpty(projectFileName))
			{
				throw new ArgumentException("'projectFileName' cannot be null or empty");
			}

			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.XmlResolver = null;
			// The stream only supplies the content; projectFileName still sets the base directory
			// for relative source paths and the project name.
			xmlDoc.Load(projectFileContent);

			return Parse(xmlDoc, projectFileName, sourceCodeFileNamesToAbsolutePaths);
		}

		private static CSharpProjectInfo Parse(XmlDocument projectDocument, string projectFileName, bool sourceCodeFileNamesToAbsolutePaths)
		{
			XmlNamespaceManager namespaceManager = new XmlNamespaceManager(projectDocument.NameTable);
			// Project file elements are in the MSBuild 2003 namespace, so every XPath step needs
			// the ns prefix; elements outside that namespace match nothing.
			namespaceManager.AddNamespace("ns", "http://schemas.microsoft.com/developer/msbuild/2003");

			var sourceCodeFileNameNodes = projectDocument.DocumentElement.SelectNodes("ns:ItemGroup/ns:Compile/@Include", namespaceManager);
			string[] sourceCodeFileNames = new string[sourceCodeFileNameNodes.Count];
			// Null means relative paths stay as written. Example: "C:\Sln\App\App.csproj" with
			// Include "Src\A.cs" gives "C:\Sln\App\Src\A.cs". Rooted paths are kept as they are.
			string directoryName = sourceCodeFileNamesToAbsolutePaths ? Path.GetDirectoryName(projectFileName) : null;

			for (int i = 0; i < sourceCodeFileNames.Length; i++)
			{
				string sourceCodeFileName = sourceCodeFileNameNodes[i].Value;
				if (directoryName != null && !Path.IsPathRooted(sourceCodeFileName))
				{
					sourceCodeFileName = Path.Combine(directoryName, sourceCodeFileName);
				}
				sourceCodeFileNames[i] = sourceCodeFileName;
			}

			// ProjectGuid and OutputType must exist in some PropertyGroup. When several groups
			// define them, the first in document order wins.
			var projectGuid = projectDocument.DocumentElement.SelectSingleNode("ns:PropertyGroup/ns:ProjectGuid", namespaceManager).InnerText;

			var projectTypeGuidsNode = projectDocument.DocumentElement.SelectSingleNode("ns:PropertyGroup/ns:ProjectTypeGuids", namespaceManager);
			ProjectType[] projectTypes;
			if (projectTypeGuidsNode != null)
			{
				// Empty entries from a trailing or doubled ';' are dropped. Unrecognised GUIDs
				// become ProjectTypes.Unknown, so the result keeps one entry per GUID, in file
				// order.
				var projectTypeGuids = projectTypeGuidsNode.InnerText.Split(mProjectTypeGuidsSeparator,
					StringSplitOptions.RemoveEmptyEntries);
				projectTypes = new ProjectType[projectTypeGuids.Length];
				for (int i = 0; i < projectTypes.Length; i++)
				{
					projectTypes[i] = ProjectTypes.GetProjectType(projectTypeGuids[i]);
				}
			}
			else
			{
				// A missing ProjectTypeGuids element gives an empty array, not null.
				projectTypes = new ProjectType[0];
			}

			var outputTypeValue = projectDocument.DocumentElement.SelectSingleNode("ns:PropertyGroup/ns:OutputType", namespaceManager).InnerText;
			var outputType = ProjectOutputTypesHelper.GetProjectOutputType(outputTypeValue);

			return new CSharpProjectInfo(projectFileName, sourceCodeFileNames, projectGuid, projectTypes, outputType);
		}

		private static readonly char[] mProjectTypeGuidsSeparator = new[] { ';' };
	}
}
