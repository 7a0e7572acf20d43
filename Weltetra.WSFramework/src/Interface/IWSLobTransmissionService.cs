/*
 * Moves a file or uploads it from a stream, each call returning a string. It also downloads,
 * checks and lists files by id, and turns them into BLOBs or CLOBs under a schema and name.
 */
using System.IO;
namespace Weltetra.WSFramework.Interface
{
    public interface IWSLobTransmissionService
    {
        string MoveFile(string filePath, string fileName, string contentType, int size);

        string UploadFile(Stream fileStream, string fileName, string contentType, int size);

        string DownloadFile(string blobId);

        WSBlobInfo CreateBlobFromFile(string blobId, string schema, string name);

        WSBlobInfo CreateClobFromString(string clob, string schema, string name);

        IWSUploadFileInfoRoot GetFiles(string fileId);

        void CheckBlob(string blobId);
    }
}
