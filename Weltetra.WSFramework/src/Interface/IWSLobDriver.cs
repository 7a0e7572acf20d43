/*
 * Stores files as BLOBs and strings as CLOBs under a schema and name, and reads them back by id.
 */
namespace Weltetra.WSFramework.Interface
{
    public interface IWSLobDriver
    {
        WSBlobInfo CreateBlobFromFile(string filePath, string contentType, int size, string schema, string name);

        WSBlobInfo CreateClobFromString(string clobValue, string contentType, string schema, string name);

        void GetFileFromBlob(string blobId, string filePath);

        void CheckBlob(string blobId);

        string GetStringFromClob(string clobId);
    }
}
