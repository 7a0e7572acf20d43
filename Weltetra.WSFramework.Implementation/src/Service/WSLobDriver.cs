/*
 * Reads and writes large objects through stored procedures on the data context of the current
 * transaction, so every call joins whatever transaction WSTransactionContext returns. The create
 * methods pass a qualified schema.name target and get back a generated id. They wrap that id with
 * the content type, size and file name in a WSBlobInfo. The two read methods open a procedure
 * result set, move to its first result, read one row and then run the driver's error check. Any
 * exception is handed to the driver's CheckSQLException.
 */
using System;
using Weltetra.Component.Interfaces;
using Weltetra.WSFramework.Interface;
using Components.Weltetra.WSFramework.NG.DataClasses;
using Weltetra.WSFramework.Transaction;
using System.IO;
using System.Data.SqlTypes;

namespace Weltetra.WSFramework.Service
{
    /// <summary>
    /// Big data object from file (blob).
    /// </summary>
    [Component]
    public class WSLobDriver : IService, IWSLobDriver
    {
        public WSBlobInfo CreateBlobFromFile(string filePath, string contentType, int size, string schema, string name)
        {
            IWSTransactionContext transactionContext = WSTransactionContext.GetTransactionContext();
            WeltetraWSFrameworkNGDataContext ctx = transactionContext.GetDataContext<WeltetraWSFrameworkNGDataContext>();
            string blobId;

            // The target is joined as schema + "." + name, so schema "dbo" and name "Doc" give
            // "dbo.Doc". Size is the caller's value and is not measured from the file, and the
            // returned FileName is the path exactly as given.
            ctx.SpCreateLobFromFileSST(schema + "." + name, filePath, contentType, size, out blobId);
            return new WSBlobInfo
            {
                BlobId = blobId,
                ContentType = contentType,
                Size = size,
                FileName = filePath
            };
        }

        public WSBlobInfo CreateClobFromString(string clobValue, string contentType, string schema, string name)
        {
            IWSTransactionContext transactionContext = WSTransactionContext.GetTransactionContext();
            WeltetraWSFrameworkNGDataContext ctx = transactionContext.GetDataContext<WeltetraWSFrameworkNGDataContext>();

            string blobId;
            // Size is the string's character count, so "abc" is stored and reported as 3; a null
            // clobValue throws here before the procedure runs.
            ctx.SpDirectInsertClobSST(schema + "." + name, clobValue, contentType, clobValue.Length, out blobId);
            return new WSBlobInfo { BlobId = blobId, ContentType = contentType, Size = clobValue.Length, FileName = null };
        }

        public void GetFileFromBlob(string blobId, string filePath)
        {
            IWSTransactionContext transactionContext = WSTransactionContext.GetTransactionContext();
            WeltetraWSFrameworkNGDataContext ctx = transactionContext.GetDataContext<WeltetraWSFrameworkNGDataContext>();

            // CreateNew makes this throw IOException when filePath already exists, so an existing
            // file is never overwritten.
            using (FileStream fileStream = new FileStream(filePath, FileMode.CreateNew))
            {
                int? resultval = null;
                string resultDesc = null;
                string rownum = null;

                try
                {
                    using (WSProcedureResultset resultset = ctx.SP_GET_BLOB(out resultval, out resultDesc, out rownum, blobId))
                    {
                        resultset.GetNextResult<TGetBlobSST>();
                        TGetBlobSST result = resultset.ReadNextRow<TGetBlobSST>();
                        WSTransactionEnvelope.CopyStream(result.BlData, fileStream);
                        // The driver's error check on the result set runs only after the copy has
                        // already written to the file.
                        resultset.DbDriver.CheckSQLException(resultset);
                    }
                }
                catch (Exception ex)
                {
                    // Every exception from the read or from the file write goes to the driver's
                    // check instead of propagating directly; if that check returns, the method
                    // returns normally.
                    ctx.DbDriver.CheckSQLException(ex);
                }
            }
        }

        public void CheckBlob(string blobId)
        {
            IWSTransactionContext transactionContext = WSTransactionContext.GetTransactionContext();
            WeltetraWSFrameworkNGDataContext ctx = transactionContext.GetDataContext<WeltetraWSFrameworkNGDataContext>();
            ctx.SpCheckBlobSST(blobId);
        }

        public string GetStringFromClob(string clobId)
        {
            IWSTransactionContext transactionContext = WSTransactionContext.GetTransactionContext();
            WeltetraWSFrameworkNGDataContext ctx = transactionContext.GetDataContext<WeltetraWSFrameworkNGDataContext>();

            int? resultval = null;
            string resultDesc = null;
            string rownum = null;

            try 
            {
                using (WSProcedureResultset resultset = ctx.SP_GET_CLOB(out resultval, out resultDesc, out rownum, clobId)) 
                {
                    resultset.GetNextResult<TGetClobSST>();
                    TGetClobSST result = resultset.ReadNextRow<TGetClobSST>();
                    resultset.DbDriver.CheckSQLException(resultset);
                    return result.ClData;
                }
            }
            catch (Exception ex)
            {
                ctx.DbDriver.CheckSQLException(ex);
                // Reached only when the driver's check returns without throwing.
                return null;
            }
        }

        public void StartService()
        {
            // nothing
        }

        public void StopService()
        {
            // nothing
        }
    }
}
