namespace Weltetra.WSFramework.Interface
{
    /// <summary>
    /// Flush callback
    /// </summary>
    /// <param name="writer">BulkDbWriter</param>
    /// <param name="rowCnt">Number of flushed rows</param>
    public delegate void BulkDbWriterOnFlushHandler(IWSBulkDbWriter writer, int rowCnt);
}
