/*
 * Stages uploaded files on disk before they become blobs. Each upload gets a new GUID-named folder
 * under LocalTemp/UploadFile, holding the file itself, plus a sibling "<guid>.FileInfo.xml" that
 * records its name, content type and length. UploadFile copies a stream in and returns the bare
 * GUID, while MoveFile moves an existing file in and returns "new:" plus the GUID. GetFiles
 * accepts only the "new:" form: it reads the XML back and fills in the paths, and
 * CreateBlobFromFile passes the single file to the LOB driver, then disposal deletes the staged
 * folder and XML. StartService must run first, because every driver call goes through the static
 * driver it sets.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Security.Cryptography;
using Weltetra.WSFramework.Settings;
using Weltetra.Component.Interfaces;
using Weltetra.WSFramework.Interface;
using Weltetra.WSFramework.IoC;
using Weltetra.WSFramework.Utils;
using Weltetra.WSFramework.Transaction;
using Weltetra.WSFramework.Exceptions;
using Weltetra.WSFramework.Exceptions.Properties;


namespace Weltetra.WSFramework.Service
{
    /// <summary>
    /// Root of the XML descriptor. Only Files is serialized; the paths and AutoDelete flag are
    /// XmlIgnore and are filled in after reading.
    /// </summary>
    [Serializable]
    public class UploadFileInfoRoot : Weltetra.WSFramework.Interface.IWSUploadFileInfoRoot, IDisposable
    {
        public List<UploadFileInfo> Files;
        [XmlIgnore]
        public string FilePath { get; set; }
        [XmlIgnore]
        public string FileIdFolder { get; set; }
        [XmlIgnore]
        public bool AutoDelete { get; set; }

        public UploadFileInfoRoot()
        {
            // The XML serializer uses this constructor, so every root read back by GetFiles
            // deletes its staging files on Dispose.
            AutoDelete = true;
        }
        public UploadFileInfoRoot(bool autoDelete)
        {
            AutoDelete = autoDelete;
        }
        /// <summary>
        /// Deletes each file flagged AutoDelete, then the GUID folder, then the descriptor XML.
        /// Directory.Delete is not recursive here, so the folder must already be empty by the time
        /// it runs.
        /// </summary>
        public void Dispose()
        {
            if (AutoDelete)
            {
                foreach (UploadFileInfo file in Files)
                {
                    if (file.AutoDelete)
                    {
                        File.Delete(file.FilePath);
                    }
                }
                Directory.Delete(FileIdFolder);
                File.Delete(FilePath);
            }
        }
        /// <summary>
        /// Interface accessor for Files collection
        /// </summary>
        [XmlIgnore]
        public IList<IWSUploadFileInfo> FileList
        {
            get
            {
                // Builds a new list on each get, so adding to or removing from the returned list
                // leaves Files unchanged.
                List<IWSUploadFileInfo> retval = new List<IWSUploadFileInfo>();
                foreach (IWSUploadFileInfo item in Files)
                {
                    retval.Add(item);
                }
                return retval;
            }
        }

    }


    [Serializable]
    public class UploadFileInfo : Weltetra.WSFramework.Interface.IWSUploadFileInfo
    {
        public string ContentType { get; set; }
        public int ContentLength { get; set; }
        public string FileName { get; set; }

        [XmlIgnore]
        public Stream FileStream
        {
            get
            {
                // Opens a new stream on every get, which the caller owns and must dispose;
                // FileMode.Open throws if the staged file is gone.
                return new FileStream(FilePath, FileMode.Open);
            }
        }

        public UploadFileInfo()
        {
            // Like the root, every deserialized item starts with AutoDelete true, so its file is
            // removed when the root is disposed.
            AutoDelete = true;
        }

        [XmlIgnore]
        public string FilePath { get; set; }
        [XmlIgnore]
        public bool AutoDelete { get; set; }
    }

    [Component]
    public class WSLobTransmissionService : IService, IWSLobTransmissionService
    {
        /// <summary>
        /// Age limit for staged entries: anything created more than one day ago is removed by
        /// ClearOldFiles.
        /// </summary>
        public const double DaysToLeaveUploads = 1.0;
        /// <summary>
        /// Cleanup runs at most once per this many minutes, measured from the previous run.
        /// </summary>
        public const double MinutesToCheckDelete = 20.0;
        private static IWSLobDriver _lobDriver;
        /// <summary>
        /// MinValue makes the first ClearOldFiles call in the process always run a cleanup.
        /// </summary>
        private static DateTime _lastCheckTime = DateTime.MinValue;
        /// <summary>
        /// Read once, when the type is initialized, and shared by all instances.
        /// </summary>
        private static string _uploadFileFolder = Path.Combine(WSApplicationSettings.GetSetting(ApplicationSettingsEnum.LocalTemp), "UploadFile");

        protected static string UploadFileFolder { get { return _uploadFileFolder; } }

        #region IWSLobTransmissionService Members

        public string MoveFile(string guidFile, string fileName, string contentType, int size)
        {
            ClearOldFiles();

            IWSTransactionContext transContext = WSTransactionContext.GetTransactionContext();

            // The AutoDelete flag is not serialized, so this value only affects this in-memory
            // object and not the root GetFiles later reads.
            UploadFileInfoRoot fileInfo = new UploadFileInfoRoot(false);
            fileInfo.Files = new List<UploadFileInfo>();

            string newFolder = Guid.NewGuid().ToString();
            string tmpFolder = UploadFileFolder;
            string tmpDir = Path.Combine(tmpFolder, newFolder);
            Directory.CreateDirectory(tmpDir);
            //zachovát název souboru kvuli tomu, ze stejBlob muze zapisovat "_" do nazvu souboru
            string tempFile = Path.Combine(tmpDir, fileName);
            // The target lives in a freshly created GUID folder, so File.Move cannot collide with
            // an existing file there.
            File.Move(guidFile, tempFile);

            UploadFileInfo fileItem = new UploadFileInfo();
            fileItem.FileName = fileName;
            fileItem.ContentType = contentType;
            fileItem.ContentLength = size;
            fileInfo.Files.Add(fileItem);

            // The descriptor sits beside the GUID folder rather than inside it. ClearOldFiles
            // therefore removes it in its file pass and removes the folder in its directory pass.
            string fileInfoName = Path.Combine(tmpFolder, newFolder + ".FileInfo.xml");
            using (TextWriter textWriter = new StreamWriter(fileInfoName))
            {
                XmlSerializer fileInfoSerializer = new XmlSerializer(typeof(UploadFileInfoRoot));
                fileInfoSerializer.Serialize(textWriter, fileInfo);
            }
            // The "new:" prefix is the form GetFiles requires.
            return "new:" + newFolder;
        }

        public WSBlobInfo CreateClobFromString(string clob, string schema, string name)
        {
            return _lobDriver.CreateClobFromString(clob, "text/plain", schema, name);
        }

        /// <summary>
        /// Creates the GUID folder if needed and returns the full path for the file inside it.
        /// </summary>
        protected string GetFilePath(string fileName, string guidFile)
        {
            string tempFolder = UploadFileFolder;
            string tempDir = Path.Combine(tempFolder, guidFile);
            Directory.CreateDirectory(tempDir);
            return Path.Combine(tempDir, fileName);
        }

        public string UploadFile(Stream fileStream, string fileName, string contentType, int size)
        {
            /*Clears old files after x days*/
            ClearOldFiles();

            /*Creates transaction*/
            IWSTransactionContext transContext = WSTransactionContext.GetTransactionContext();

            UploadFileInfoRoot fileInfo = new UploadFileInfoRoot(false);
            fileInfo.Files = new List<UploadFileInfo>();
            // Strips any directory part sent by the client, e.g. "C:\docs\a.pdf" becomes "a.pdf",
            // so the copy lands in the GUID folder.
            fileName = Path.GetFileName(fileName);

            string guidFile = Guid.NewGuid().ToString();

            string tempFile = GetFilePath(fileName, guidFile);
            using (FileStream fileTmpStream = new FileStream(tempFile, FileMode.Create))
            {
                WSTransactionEnvelope.CopyStream(fileStream, fileTmpStream);
            }

            UploadFileInfo fileItem = new UploadFileInfo();
            fileItem.FileName = fileName;
            fileItem.ContentType = contentType;
            fileItem.ContentLength = size;
            fileInfo.Files.Add(fileItem);

            string tmpFolder = UploadFileFolder;
            string fileInfoName = Path.Combine(tmpFolder, guidFile + ".FileInfo.xml");
            using (TextWriter textWriter = new StreamWriter(fileInfoName))
            {
                XmlSerializer fileInfoSerializer = new XmlSerializer(typeof(UploadFileInfoRoot));
                fileInfoSerializer.Serialize(textWriter, fileInfo);
            }

            // Returned without the "new:" prefix that GetFiles checks for.
            return guidFile;
        }

        public string DownloadFile(string blobId)
        {
            string tmpFolder = UploadFileFolder;
            // Each download gets a unique .tmp name in the upload root. The caller owns the file,
            // and ClearOldFiles removes it after a day otherwise.
            string tmpFile = Guid.NewGuid().ToString() + ".tmp";
            string tmpFilepath = Path.Combine(tmpFolder, tmpFile);
            _lobDriver.GetFileFromBlob(blobId, tmpFilepath);
            return tmpFilepath;
        }

        public IWSUploadFileInfoRoot GetFiles(string fileId)
        {
            // Only ids of the form "new:<guid>" are accepted; anything else throws before touching
            // the disk.
            if (!fileId.StartsWith("new:"))
            {
                throw new ArgumentException("Invalid format of fileId:" + fileId);
            }
            // Drops the four-character "new:" prefix, leaving the folder name.
            fileId = fileId.Substring(4);
            string tmpFolder = UploadFileFolder;
            string fileIdFolder = Path.Combine(tmpFolder, fileId);
            string fileInfoName = Path.Combine(tmpFolder, fileId + ".FileInfo.xml");
            // Both resolved paths must lie under the upload folder, so an id containing ".."
            // cannot point elsewhere.
            if (!IsInsideFolder(tmpFolder, fileIdFolder) || !IsInsideFolder(tmpFolder, fileInfoName))
            {
                throw new ArgumentException("Invalid format of fileId:" + fileId);
            }
            try
            {
                using (TextReader textReader = new StreamReader(fileInfoName))
                {
                    XmlSerializer fileInfoSerializer = new XmlSerializer(typeof(UploadFileInfoRoot));
                    // The deserialized root and items come from parameterless constructors, so
                    // AutoDelete is true on all of them.
                    UploadFileInfoRoot fileInfo = (UploadFileInfoRoot)fileInfoSerializer.Deserialize(textReader);
                    fileInfo.FilePath = fileInfoName;
                    fileInfo.FileIdFolder = fileIdFolder;
                    foreach (UploadFileInfo fileItem in fileInfo.Files)
                    {
                        // fileInfoName is reused here, so the error wrapped below names the last
                        // path assigned.
                        fileInfoName = Path.Combine(fileIdFolder, fileItem.FileName);
                        // Each recorded file name must also resolve inside its own GUID folder.
                        if (!IsInsideFolder(fileIdFolder, fileInfoName))
                        {
                            throw new ArgumentException("Invalid file name:" + fileItem.FileName);
                        }
                        fileItem.FilePath = fileInfoName;
                    }
                    return fileInfo;
                }
            }
            catch (Exception exc)
            {
                // Any failure inside the try, including a missing descriptor or the invalid-name
                // check above, is rethrown as an application error wrapping an infrastructure
                // error. The two format checks above are thrown before the try and stay plain
                // ArgumentExceptions.
                throw new WSApplicationException(typeof(Exceptions.Properties.WSApplicationError.ErrFileUploadException), new WSInfrastructureException(typeof(Exceptions.Properties.WSInfrastructureError.ErrFileUploadMissingFileException), exc, fileInfoName));
            }
        }
        /// <summary>
        /// Creates IWSTransmitFile using LobDriver.
        /// </summary>
        public WSBlobInfo CreateBlobFromFile(string blobId, string schema, string name)
        {
            // Disposing at the end of the using deletes the staged file, folder and descriptor
            // once the blob is created.
            using (UploadFileInfoRoot fileInfo = GetFiles(blobId) as UploadFileInfoRoot)
            {
                if (fileInfo.Files.Count != 1)
                {
                    throw new ArgumentOutOfRangeException("Only one file can be uploaded at one time");
                }
                UploadFileInfo fileItem = fileInfo.Files[0];
                // The driver reads the file while it still exists; deletion happens only when the
                // using block exits.
                return _lobDriver.CreateBlobFromFile(fileItem.FilePath, fileItem.ContentType, fileItem.ContentLength, schema, name);
            }
        }

        private static bool IsInsideFolder(string folder, string path)
        {
            // The trailing separator keeps a sibling such as "UploadFileX" from matching
            // "UploadFile". For example, ".../UploadFile/../x" resolves outside the root and
            // fails.
            string root = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        protected void ClearOldFiles()
        {
            // nemelo by hodit chybu
            try
            {
                DateTime now = DateTime.UtcNow;
                // Throttles cleanup: with a last run at 10:00, a call at 10:15 skips and a call at
                // 10:21 runs.
                if (_lastCheckTime.AddMinutes(MinutesToCheckDelete) < now)
                {
                    // The time is recorded before scanning, so a failing scan is not retried until
                    // the next interval.
                    _lastCheckTime = now;
                    string uploadFolder = Path.Combine(WSApplicationSettings.GetSetting(ApplicationSettingsEnum.LocalTemp), "UploadFile");
                    if (Directory.Exists(uploadFolder))
                    {
                        //remove directories
                        string[] directoryList = Directory.GetDirectories(uploadFolder);
                        foreach (string directory in directoryList)
                        {
                            DateTime creationTime = Directory.GetCreationTimeUtc(directory);
                            // Entries whose creation time is more than one day old are removed;
                            // newer ones are kept.
                            if (creationTime.AddDays(DaysToLeaveUploads) < now)
                            {
                                // Recursive delete removes the GUID folder together with its
                                // staged file.
                                Directory.Delete(directory, true);
                            }
                        }

                        //remove files
                        string[] fileList = Directory.GetFiles(uploadFolder);
                        foreach (string file in fileList)
                        {
                            DateTime creationTime = File.GetCreationTimeUtc(file);
                            if (creationTime.AddDays(DaysToLeaveUploads) < now)
                            {
                                File.Delete(file);
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }

        public void CheckBlob(string blobId)
        {
            _lobDriver.CheckBlob(blobId);
        }

        #endregion

        #region IService Members

        public void StartService()
        {
            // Sets the static driver shared by all instances; the blob methods depend on this
            // having run.
            _lobDriver = ComponentRegistryStorage.Instance.GetService<Weltetra.WSFramework.Interface.IWSLobDriver>();
        }

        public void StopService()
        {
        }

        #endregion
    }
}
