namespace Weltetra.WSFramework.Attributes
{
    /// <summary>
    /// Blob property part
    /// </summary>
    public enum DbBlobInfoEnum
    {
        /// <summary>
        /// File name part of blob meta info struct holding (name,mime,size)
        /// </summary>
        FileName = 0,

        /// <summary>
        /// Content type part of blob meta info struct holding (name,mime,size)
        /// </summary>
        ContentType = 1,

        /// <summary>
        /// Size part part of blob meta info struct holding (name,mime,size)
        /// </summary>
        Size = 2
    }
}
