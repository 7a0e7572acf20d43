namespace Weltetra.TaldeRa.Core.SourceCodeAggregatorParsing
{
    /// <summary>
    /// A source file entry; FileName is absolute or relative according to FileNameType.
    /// </summary>
    public class SourceCodeFile
    {
        #region Public Properties (3) 

        public string FileName { get; set; }
        /// <summary>
        /// Returns value indicating that file contains 'Link' element in project, which means that file resides outside of project tree
        /// </summary>
        public bool IsShared { get; set; }
        /// <summary>
        /// Returns type which indicates what is FileName field
        /// </summary>
        public SourceCodeFileNameType FileNameType { get; set; }

        /// <summary>
        /// The Include value exactly as written in the project, whatever FileNameType is.
        /// </summary>
        public string FileNameInAggregator { get; set; } 

        #endregion Public Properties 

        #region Constructors (2) 

        public SourceCodeFile()        {        }
        public SourceCodeFile(string fileName, bool isShared, SourceCodeFileNameType fileNameType, string fileNameInAggregator)
        {
            FileName = fileName;
            IsShared = isShared;
            FileNameType = fileNameType;
            FileNameInAggregator = fileNameInAggregator;
        }

        #endregion Constructors 
    }
}
