namespace Weltetra.WSFramework.Interface
{
    /// <summary>
    /// Class for passing data between XML and database objects
    /// </summary>
    public class WSBlobInfo
    {
        /// <summary>
        /// Original file name
        /// </summary>
        public string FileName;

        /// <summary>
        /// DB ID
        /// </summary>
        public string BlobId;

        /// <summary>
        /// Content-type
        /// </summary>
        public string ContentType;

        /// <summary>
        /// File size
        /// </summary>
        public int Size;
    }
}
