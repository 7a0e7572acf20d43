/*
 * Opens a chosen version of a locally mapped source file in Visual Studio by copying it from the
 * AstRcs service into a temporary folder. TryOpenDocumentAsync first works out the file's server
 * path through the active Team Foundation connection, plus its local changeset when the workspace
 * version is wanted. It then asks the AstRcs service for the matching file version id, downloads
 * that version's text to a uniquely named file and opens it. Each opened copy is recorded in
 * mOpenDocuments, keyed by its full path. The DocumentClosing handler deletes a copy when its
 * window closes and unhooks once none are left.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using EnvDTE;
using EnvDTE80;
using Weltetra.TaldeRa.AstRcs.Svc.Interfaces;
using Weltetra.TaldeRa.Core.Itm;
using Weltetra.TaldeRa.AstRcs.Svc.Proxy;
using Microsoft.TeamFoundation.Client;
using Microsoft.TeamFoundation.VersionControl.Client;
using Microsoft.VisualStudio.TeamFoundation;

namespace Weltetra.TaldeRa.Tagging.Core.VisualStudio
{
    public partial class DocumentAstRcsFactory
    {
        /// <summary>
        /// Shared by every download: one subfolder of the user's temp path, created on demand
        /// before each write.
        /// </summary>
        private static readonly string mDocumentsDownloadFolder = Path.Combine(Path.GetTempPath(), "Weltetra", "Tagging", "DownloadedDocuments");
        /// <summary>
        /// Keyed by the downloaded copy's full path, which is the same value Document.FullName
        /// reports on close, so the closing handler can find and delete the copy.
        /// </summary>
        private readonly Dictionary<string, DocumentRcsInfo> mOpenDocuments = new Dictionary<string, DocumentRcsInfo>();

        private bool mIsHookedToDocumentClose = false;
        private Events2 mEvents;
        private DocumentEvents mDocumentEvents;

        public static DocumentAstRcsFactory Instance
        {
            get { return mInstance.Value; }
        }

        /// <summary>
        /// Read-only view wrapping mOpenDocuments, created once in the constructor, so it reflects
        /// later additions and removals without copying.
        /// </summary>
        public ReadOnlyDictionary<string, DocumentRcsInfo> OpenDocuments { get; private set; }

        private DocumentAstRcsFactory()
        {
            OpenDocuments = new ReadOnlyDictionary<string, DocumentRcsInfo>(mOpenDocuments);
        }

        /// <summary>
        /// Returns false when there is no active TFS server URI, the file is not in a mapped
        /// workspace, or the service knows no version for it. Otherwise it downloads, records and
        /// opens the copy and returns true. Exceptions from TFS, the service or the file write
        /// propagate to the caller.
        /// </summary>
        public async Task<bool> TryOpenDocumentAsync(string localFileName, DocumentVersion documentVersion, DTE2 dte)
        {
            if (localFileName == null)
            {
                throw new ArgumentNullException("localFileName");
            }
            if (string.IsNullOrWhiteSpace(localFileName))
            {
                throw new ArgumentException("localFileName is empty or contains only whitespaces");
            }
            if (dte == null)
            {
                throw new ArgumentNullException("dte");
            }
            // The TFS lookup and the service call run on a thread-pool task; a null result stands
            // for every not-found case.
            var versionRcsInfo = await TryCreateDocumentRcsInfoAsync(localFileName, documentVersion, dte);
            if (versionRcsInfo == null)
            {
                return false;
            }

            var downloadedFileName = CreateDownloadFileName(localFileName);
            await DownloadFileVersionAsync(versionRcsInfo.FileVersionAstRcsId, downloadedFileName);

            // Recorded before the editor opens the copy, so the path is already tracked when a
            // close event reports it; the GUID in the name keeps Add from meeting a duplicate key.
            mOpenDocuments.Add(downloadedFileName, versionRcsInfo);

            EnsureHookedToDocumentClose(dte);
            dte.ItemOperations.OpenFile(downloadedFileName);

            return true;
        }

        /// <summary>
        /// The team project collection created by GetVersionControl is disposed once the server
        /// path and changeset id have been read, including on the early null return.
        /// </summary>
        private Task<DocumentRcsInfo> TryCreateDocumentRcsInfoAsync(string localFileName, DocumentVersion documentVersion, DTE2 dte)
        {
            return Task.Run(() =>
                {
                    var currentTfsUri = TryGetCurrentTfsUri(dte);
                    if (currentTfsUri == null)
                    {
                        return null;
                    }

                    var versionControl = GetVersionControl(currentTfsUri);
                    using (var tfsConnection = versionControl.TeamProjectCollection)
                    {
                        var workspace = TryGetWorkspace(localFileName, versionControl);
                        if (workspace == null)
                        {
                            return null;
                        }

                        var fileTfsPath = workspace.GetServerItemForLocalItem(localFileName);
                        // Only DocumentVersion.Workspace pins the local changeset; any other value
                        // sends a null changeset id to the service.
                        var fileChangesetId = documentVersion == DocumentVersion.Workspace ? GetWorkspaceChangesetId(localFileName, workspace) : null;

                        return TryCreateDocumentRcsInfo(fileTfsPath, fileChangesetId, currentTfsUri);
                    }
                });
        }

        /// <summary>
        /// Sends one identifier built from the server path, the optional changeset id and the
        /// server URI string as originally given. It takes the first version the service returns,
        /// or null when there is none.
        /// </summary>
        private DocumentRcsInfo TryCreateDocumentRcsInfo(string fileTfsPath, string fileChangesetId, Uri currentTfsUri)
        {
            var request = new GetFilesByTfsIdentifiersRequest
                {
                    Identifiers = new List<FileTfsIdentifierDto>
                        {
                            new FileTfsIdentifierDto
                                {
                                    FullUrl = fileTfsPath,
                                    ChangesetIdInRcs = fileChangesetId,
                                    RcsServerUrl = currentTfsUri.OriginalString
                                }
                        }
                };

            var astRcsClient = WcfClientManager.Instance.CreateAstRcsServiceClient();
            var result = astRcsClient.GetFilesByTfsIdentifiers(request);

            var fileVersion = result.Versions.FirstOrDefault();
            if (fileVersion == null)
            {
                return null;
            }
            return new DocumentRcsInfo(fileVersion.Id);
        }

        /// <summary>
        /// Fetches the text of the given AstRcs version on a thread-pool task, creates the download
        /// folder if needed and writes the text, replacing any file of that name.
        /// </summary>
        private Task DownloadFileVersionAsync(int fileVersionAstRcsId, string downloadedFileName)
        {
            return Task.Run(() =>
                {
                    var astRcsClient = WcfClientManager.Instance.CreateAstRcsServiceClient();
                    var result = astRcsClient.GetFileContent(new GetFileContentRequest { VersionId = fileVersionAstRcsId });

                    var content = result.Content;
                    Directory.CreateDirectory(Path.GetDirectoryName(downloadedFileName));
                    File.WriteAllText(downloadedFileName, content);
                });
        }

        private Workspace TryGetWorkspace(string localFileName, VersionControlServer versionControl)
        {
            var workspace = versionControl.TryGetWorkspace(localFileName);
            // A workspace may be returned for the path without actually mapping it; the
            // IsLocalPathMapped check turns that case into null as well.
            if (workspace != null && workspace.IsLocalPathMapped(localFileName))
            {
                return workspace;
            }
            return null;
        }

        /// <summary>
        /// GetLocalVersions returns one array per item spec. With one spec and no recursion, the
        /// first entry of the first array is this file's local version. Throws rather than
        /// returning null, so a failure faults the open task instead of yielding false.
        /// </summary>
        private string GetWorkspaceChangesetId(string localFileName, Workspace workspace)
        {
            var workspaceVersionArray = workspace.GetLocalVersions(
                new[]
                    {
                        new ItemSpec(localFileName, RecursionType.None)
                    },
                false).FirstOrDefault();

            if (workspaceVersionArray != null)
            {
                var workspaceVersion = workspaceVersionArray.FirstOrDefault();
                if (workspaceVersion != null)
                {
                    return workspaceVersion.Version.ToString();
                }
            }

            throw new ArgumentException(string.Format("Cannot retrieve the workspace changeset ID for '{0}'.", localFileName));
        }

        /// <summary>
        /// The collection created here is disposed later by the caller through
        /// versionControl.TeamProjectCollection.
        /// </summary>
        private VersionControlServer GetVersionControl(Uri tfsUri)
        {
            var tfsConnection = new TfsTeamProjectCollection(tfsUri);
            var versionControl = tfsConnection.GetService<VersionControlServer>();
            if (versionControl == null)
            {
                throw new InvalidOperationException(string.Format("Cannot retrieve the '{0}' for the current TFS connection.", typeof(VersionControlServer).FullName));
            }
            return versionControl;
        }

        /// <summary>
        /// Any exception while fetching the Team Foundation extension is swallowed and treated as
        /// no connection. A missing project context or a blank domain URI also gives null.
        /// </summary>
        private Uri TryGetCurrentTfsUri(DTE2 dte)
        {
            TeamFoundationServerExt teamFoundationServerExt;
            try
            {
                teamFoundationServerExt = dte.GetObject("Microsoft.VisualStudio.TeamFoundation.TeamFoundationServerExt") as TeamFoundationServerExt;
            }
            catch
            {
                teamFoundationServerExt = null;
            }

            if (teamFoundationServerExt != null &&
                teamFoundationServerExt.ActiveProjectContext != null &&
                !string.IsNullOrWhiteSpace(teamFoundationServerExt.ActiveProjectContext.DomainUri))
            {
                return new Uri(teamFoundationServerExt.ActiveProjectContext.DomainUri);
            }

            return null;
        }

        private string CreateDownloadFileName(string localFileName)
        {
            // For example, Foo.cs becomes "Foo.cs - <new guid>.cs", so the same file can be opened
            // several times without name collisions.
            var fileNameWithId = string.Format("{0} - {1}{2}", Path.GetFileName(localFileName), Guid.NewGuid(), Path.GetExtension(localFileName));
            return Path.Combine(mDocumentsDownloadFolder, fileNameWithId);
        }

        /// <summary>
        /// Paths not opened through this class are ignored because Remove returns false for them.
        /// For a tracked copy it deletes the temporary file, ignoring any delete failure, and
        /// unhooks once the last tracked copy is closed.
        /// </summary>
        private void mDocumentEvents_DocumentClosing(Document document)
        {
            if (!string.IsNullOrWhiteSpace(document.FullName) && mOpenDocuments.Remove(document.FullName))
            {
                try
                {
                    File.Delete(document.FullName);
                }
                catch
                {
                }
                
                if (mOpenDocuments.Count == 0)
                {
                    // Unhook from document close if there are no more tracked documents left.
                    UnhookFromDocumentClose((DTE2)document.DTE);
                }
            }
        }

        // Thread-safe lazy singleton (http://msdn.microsoft.com/en-us/library/ff650849.aspx?msk=true).
        private static readonly Lazy<DocumentAstRcsFactory> mInstance
            = new Lazy<DocumentAstRcsFactory>(() => new DocumentAstRcsFactory());
    }
}
