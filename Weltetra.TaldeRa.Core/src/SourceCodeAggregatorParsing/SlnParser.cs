/*
 * Expands a solution file into the aggregations of the projects it lists. A regex pulls the path
 * from each Project line, and that path is resolved against the solution's directory. Each project
 * is then parsed by whichever parser its extension maps to, through a
 * SourceCodeAggregatorParserCache created for that call. Entries with no extension or an unknown
 * one are skipped. Only the file-based Parse is supported.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace Weltetra.TaldeRa.Core.SourceCodeAggregatorParsing
{
    public class SlnParser : ISourceCodeAggregatorParser
    {
        #region Fields (1) 

        /// <summary>
        /// On a line such as Project("{...}") = "App", "App\App.csproj", "{...}", the first part
        /// runs up to "=", and ProjectFileName captures the second quoted value, "App\App.csproj".
        /// All matches must stay on one line.
        /// </summary>
        private static readonly Regex mRegex = new Regex(@"Project[^=\r\n]+[^""\r\n]+""[^""\r\n]+""[^""\r\n]+""(?<ProjectFileName>[^""\r\n]+)");

        #endregion Fields 

        #region Public Methods (2) 

        public IList<SourceCodeAggregation> Parse(string fileName, SourceCodeFileNameType sourceCodeFileNameType)
        {
            if (fileName == null)
                throw new System.ArgumentNullException("fileName");
            if (string.IsNullOrWhiteSpace(fileName))
                throw new System.ArgumentException("fileName is empty or contains only whitespaces");
            var sourceCodeAggregations = new List<SourceCodeAggregation>();
            // The cache is created for this call, so projects that share an extension reuse one
            // parser within this solution only.
            var parserCache = new SourceCodeAggregatorParserCache();
            // GetFullPath lets a relative solution path still give an absolute directory, so every
            // project path passed on is absolute.
            var solutionAbsoluteDirectory = Path.GetDirectoryName(Path.GetFullPath(fileName));
            foreach (string projectFileName in mRegex.Matches(File.ReadAllText(fileName))
                .Cast<Match>()
                .Select(match => Path.Combine(solutionAbsoluteDirectory, match.Groups["ProjectFileName"].Value)))
            {
                // An entry whose path has no extension is skipped here;
                // TryGetSourceCodeAggregatorParser would throw on an empty extension.
                string fileExtension = PathHelper.GetExtensionWithoutDot(projectFileName);
                if (!string.IsNullOrEmpty(fileExtension))
                {
                    ISourceCodeAggregatorParser parser;
                    // Unknown extensions are ignored silently, and their projects contribute
                    // nothing to the result.
                    if (parserCache.TryGetSourceCodeAggregatorParser(fileExtension, out parser))
                    {
                        sourceCodeAggregations.AddRange(parser.Parse(projectFileName, sourceCodeFileNameType));
                    }
                }
            }
            return sourceCodeAggregations;
        }
        public IList<SourceCodeAggregation> Parse(string aggregatorContent)
        {
            // This always throws: project entries are resolved against the solution's directory,
            // and bare content provides no directory.
            throw new NotSupportedException(string.Format("This method is not supported for '{0}'.", typeof(SlnParser).FullName));
        }

        #endregion Public Methods 
    }
}
