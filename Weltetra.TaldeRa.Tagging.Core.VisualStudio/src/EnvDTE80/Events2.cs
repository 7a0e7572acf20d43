/*
 * Extends the DTE events interface with an indexer that returns the DocumentEvents source for a
 * given document.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EnvDTE80
{
    [TypeIdentifier]
    [ComImport]
    [Guid("BED31E8C-F845-4397-AF13-6B82A6996C0D")]
    public interface Events2 : EnvDTE.Events
    {
        /// <summary>
        /// IndexerName exposes this indexer to COM as DocumentEvents, and the document argument
        /// defaults to null.
        /// </summary>
        [IndexerName("DocumentEvents")]
        EnvDTE.DocumentEvents this[[In, MarshalAs(UnmanagedType.Interface)] EnvDTE.Document Document = null]
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(309)]
            get;
        }
    }
}
