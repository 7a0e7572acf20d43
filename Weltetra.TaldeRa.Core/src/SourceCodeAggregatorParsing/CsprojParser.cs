/*
 * Reads an MSBuild project's XML and turns it into a single SourceCodeAggregation listing the
 * files it compiles. Both public entry points load the XML with DTD processing prohibited and pass
 * the document to the private Parse, which reads the ProjectGuid and each Compile item in the
 * MSBuild 2003 namespace. The file-path entry also supplies the project's name and absolute path,
 * so file names can be made absolute. The string entry supplies nulls, so its file names stay
 * relative to the project.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;

namespace Weltetra.TaldeRa.Core.SourceCodeAggregatorParsing
{
    public class CsprojParser : ISourceCodeAggregatorParser
    {
        #region Fields (1) 

        /// <summary>
        /// With DTDs prohibited, XmlReader throws an XmlException for any document that declares
        /// one instead of processing it; both entry points share these settings.
        /// </summary>
        private static readonly XmlReaderSettings mXmlReaderSettings = new XmlReaderSettings() { DtdProcessing = DtdProcessing.Prohibit };

        #endregion Fields 

        #region Public Methods (2) 

        public IList<SourceCodeAggregation> Parse(string fileName, SourceCodeFileNameType sourceCodeFileNameType)
        {
            if (fileName == null)
                throw new System.ArgumentNullException("fileName");
            if (string.IsNullOrWhiteSpace(fileName))
                throw new System.ArgumentException("fileName is empty or contains only whitespaces");
            // The reader is disposed once XDocument.Load has read the whole document, so the file
            // is closed before any elements are queried.
            using (var reader = XmlReader.Create(fileName, mXmlReaderSettings))
            {
                // For "C:\src\App\App.csproj" the name passed on is "App" and the path is the full
                // path; a relative fileName is resolved against the current directory by
                // GetFullPath.
                return Parse(XDocument.Load(reader), Path.GetFileNameWithoutExtension(fileName), Path.GetFullPath(fileName), sourceCodeFileNameType);
            }
        }
        public IList<SourceCodeAggregation> Parse(string aggregatorContent)
        {
            if (aggregatorContent == null)
                throw new System.ArgumentNullException("aggregatorContent");
            if (string.IsNullOrWhiteSpace(aggregatorContent))
                throw new System.ArgumentException("aggregatorContent is empty or contains only whitespaces");
            using (var reader = XmlReader.Create(new StringReader(aggregatorContent), mXmlReaderSettings))
            {
                // Without a path, absolute names cannot be built, so the file name type is fixed
                // to RelativeToAggregator and AggregatorName and AggregatorFileName stay null.
                return Parse(XDocument.Load(reader), null, null, SourceCodeFileNameType.RelativeToAggregator);
            }
        }

        #endregion Public Methods 

        #region Private Methods (1) 

        private IList<SourceCodeAggregation> Parse(XDocument document, string aggregatorName, string aggregatorAbsoluteFileName, SourceCodeFileNameType sourceCodeFileNameType)
        {
            var xmlNamespaceManager = new XmlNamespaceManager(new NameTable());
            // Every query uses this prefix, so only elements in the MSBuild 2003 namespace are
            // matched; the project must contain Project/PropertyGroup/ProjectGuid, because the
            // lookup result is dereferenced directly.
            xmlNamespaceManager.AddNamespace("ns", "http://schemas.microsoft.com/developer/msbuild/2003"); 
            // This is null when no path was given; it is only combined with a file name when the
            // type is Absolute, which requires a non-null path.
            var aggregatorAbsoluteDirectory = Path.GetDirectoryName(aggregatorAbsoluteFileName);
            // For each Compile element, Include is kept as FileNameInAggregator and used as the
            // base name. The type is Absolute only when the path is known and the caller asked for
            // Absolute; in that case the name is joined to the project directory. For example,
            // Include "Models\User.cs" in "C:\src\App\App.csproj" becomes
            // "C:\src\App\Models\User.cs". IsShared is true when the element has a Link child.
            // Each Compile element needs an Include attribute, because its Value is read directly.
            var sourceCodeAggregation = new SourceCodeAggregation()
                                                {
                                                    AggregatorFileName = aggregatorAbsoluteFileName,
                                                    AggregatorName = aggregatorName,
                                                    AggregatorId = document.XPathSelectElement("ns:Project/ns:PropertyGroup/ns:ProjectGuid", xmlNamespaceManager).Value,
                                                    SourceCodeFiles = document
                                                                        .XPathSelectElements("ns:Project/ns:ItemGroup/ns:Compile", xmlNamespaceManager)
                                                                        .Select(compileElement => new { compileElement, relativeFileName = compileElement.Attribute("Include").Value })
                                                                        .Select(a => new { a.compileElement, a.relativeFileName, fileNameType = aggregatorAbsoluteFileName != null && (sourceCodeFileNameType == SourceCodeFileNameType.Absolute) ? SourceCodeFileNameType.Absolute :SourceCodeFileNameType.RelativeToAggregator })
                                                                        .Select(a => new { a.compileElement, a.relativeFileName, a.fileNameType, finalFileName = (a.fileNameType == SourceCodeFileNameType.Absolute) ? Path.Combine(aggregatorAbsoluteDirectory, a.relativeFileName) : a.relativeFileName })
                                                                        .Select(a => new SourceCodeFile(a.finalFileName, !(a.compileElement.Element("{http://schemas.microsoft.com/developer/msbuild/2003}Link") == null), a.fileNameType, a.relativeFileName)) 
                                                                        .ToList()
                                                };
            // A project always produces a one-element list; the interface returns a list so that
            // solution parsing can return many.
            return new List<SourceCodeAggregation>() { sourceCodeAggregation };
        }

        #endregion Private Methods 
    }
}
