/*
 * One uploaded file: its content type, length, name, file path and a stream of its content.
 */
using System.IO;
namespace Weltetra.WSFramework.Interface
{
    public interface IWSUploadFileInfo
    {
        string ContentType { get; }

        int ContentLength { get; }

        string FileName { get; }

        string FilePath { get; }

        Stream FileStream { get; }
    }
}
