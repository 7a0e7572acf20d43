using System;

namespace Weltetra.WSFramework.Interface
{
    /// <summary>
    /// Inteface to a bulk data listener. 
    /// </summary>
    public interface IWSBulkDbWriter : IDisposable
    {
        /// <summary>
        /// Event invoked after flushing data to the database via the IBulkDbWrite interface. 
        /// </summary>
        event BulkDbWriterOnFlushHandler OnFlush;

        /// <summary>
        /// Indicates whether interface contains any data.
        /// </summary>
        bool HasRow { get; }

        /// <summary>
        /// Name of the table, where the data will be writen.
        /// </summary>
        string TableName { get; }

        /// <summary>
        /// Method is used for writing data into the temporary table on the server's site.
        /// Bulk database writer stores data in a memory and these data are in the database 
        /// after method Flush() is used successfully.
        /// </summary>
        /// <param name="columnIndex"> Ordered number (0-based) of the columns.</param> 
        /// <example>
        /// <c>
        /// IBulkDbWriter writer;
        /// (...)
        /// writer[0] = 20;
        /// writer[1] = "Text";
        /// writer[2] = null;
        /// writer.CommitRow();
        /// </c>
        /// </example>
        object this[int columnIndex] { get; set; }

        /// <summary>
        /// Method is used for writing data into the temporary table on the server's site.
        /// Bulk database writer stores data in a memory and these data are in the database 
        /// after method Flush() is successfully executed.    
        /// </summary>
        /// <seealso cref="BulkDbWriter.this[index]"/>
        /// <param name="column">Name of the column.</param> 
        /// <example>
        /// <c>
        /// IBulkDbWriter writer;
        /// (...)
        /// writer["Iid"] = 20;
        /// writer["Text"] = "Text";
        /// writer["Numeric"] = null;
        /// writer.CommitRow();
        /// </c>
        /// </example>
        object this[string column] { get; set; }

        /// <summary>
        /// Writes actual settings into the temporary table and commits changes.
        /// </summary>
        void CommitRow();

        /// <summary>
        /// Writes all data to the temporary tables and invokes OnFlush handler. All the records
        /// are removed ussing this call.
        /// </summary>
        void Flush();

        /// <summary>
        /// Removing all data from memory. 
        /// </summary>
        /// <returns>all operations canceled</returns>
        object[] RollbackRow();
    }
}
