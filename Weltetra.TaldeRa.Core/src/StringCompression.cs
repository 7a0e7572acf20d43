/*
 * Converts strings to and from GZip-compressed UTF-8 bytes. Each direction maps empty input to an
 * empty result: Compress of null or "" gives a zero-length array, and Decompress of that array
 * gives "", not null.
 */
using System.IO;
using System.IO.Compression;
using System.Text;

namespace Weltetra.TaldeRa.Core
{
    public static class StringCompression
    {
        #region Public Methods (2) 

        public static byte[] Compress(string str)
        {
            if (string.IsNullOrEmpty(str))
                return new byte[0];
            var decompressedBytes = Encoding.UTF8.GetBytes(str);
            using (var decompressedFileStream = new MemoryStream(decompressedBytes))
            {
                using (var compressedFileStream = new MemoryStream())
                {
                    // Compression is written from the whole input in a single CopyTo.
                    using (var compressionStream = new GZipStream(compressedFileStream, CompressionMode.Compress))
                    {
                        decompressedFileStream.CopyTo(compressionStream);
                    }
                    // The array is read after the GZipStream is disposed, because disposal flushes
                    // the last compressed block and the GZip footer. ToArray still works on the
                    // MemoryStream that disposal closed.
                    return compressedFileStream.ToArray();
                }
            }
        }
        public static string Decompress(byte[] bytes)
        {
            if (bytes == null ||bytes.Length == 0)
                return string.Empty;
            using (var compressedFileStream = new MemoryStream(bytes))
            {
                using (var decompressedFileStream = new MemoryStream())
                {
                    // Input that is not valid GZip data throws an InvalidDataException during
                    // CopyTo.
                    using (var decompressionStream = new GZipStream(compressedFileStream, CompressionMode.Decompress)) 
                    {
                        decompressionStream.CopyTo(decompressedFileStream);
                    }
                    return Encoding.UTF8.GetString(decompressedFileStream.ToArray());
                }
            }
        }

        #endregion Public Methods 
    }
}
