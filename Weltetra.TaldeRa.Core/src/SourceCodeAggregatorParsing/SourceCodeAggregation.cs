/*
 * Holds one parsed project: its file path, name, id and compiled files. SourceCodeFiles creates an
 * empty list on first read, so it never returns null. HasSourceCodeFiles reads the field directly,
 * so checking it creates no list.
 */
using System.Collections.Generic;

namespace Weltetra.TaldeRa.Core.SourceCodeAggregatorParsing
{
    public class SourceCodeAggregation
    {
        #region Fields (1) 

        private IList<SourceCodeFile> mSourceCodeFiles;

        #endregion Fields 

        #region Public Properties (5) 

        public string AggregatorFileName { get; set; }
        public string AggregatorName { get; set; }
        public string AggregatorId { get; set; }
        public IList<SourceCodeFile> SourceCodeFiles
        {
            // Setting the property to null and reading it again yields a fresh empty list.
            get { return mSourceCodeFiles ?? (mSourceCodeFiles = new List<SourceCodeFile>()); }
            set { mSourceCodeFiles = value; }
        }
        public bool HasSourceCodeFiles
        {
            get
            {
                return mSourceCodeFiles != null && mSourceCodeFiles.Count != 0;
            }
        }

        #endregion Public Properties 
    }
}
