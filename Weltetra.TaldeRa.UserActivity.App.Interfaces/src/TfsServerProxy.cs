/*
 * Wraps the TFS workspace mapped to the open solution and answers path and version questions about
 * local files. For any non-null dte, CreateForCurrentContext returns a proxy, even when the
 * version-control extension is missing or the lookup throws. In that case the workspace and TfsUri
 * stay null and every Try method returns false. VisualStudioHelper.CreateIdeDocumentDto calls
 * TryGetServerPath first, and only on success reads TfsUri, TryGetBranchName and
 * TryGetWorkspaceChangesetId.
 */
namespace Weltetra.TaldeRa.UserActivity.App.Interfaces
{
    using System;
    using System.Linq;

    using EnvDTE80;

    using Microsoft.TeamFoundation.VersionControl.Client;
    using Microsoft.VisualStudio.TeamFoundation.VersionControl;

    public class TfsServerProxy
    {
        /// <summary>
        /// Set once, in the constructor, from the collection URI with any trailing
        /// DefaultCollection removed. It stays null when any link in the workspace, server,
        /// collection and URI chain is null.
        /// </summary>
        public string TfsUri { get; private set; }

        /// <summary>
        /// May be null; each lookup method checks it before use.
        /// </summary>
        private Workspace mWorkspace;

        private TfsServerProxy(Workspace workspace)
        {
            this.mWorkspace = workspace;

            if (mWorkspace != null 
                && mWorkspace.VersionControlServer != null 
                && (mWorkspace.VersionControlServer.TeamProjectCollection != null 
                    && mWorkspace.VersionControlServer.TeamProjectCollection.Uri != null))
            {
                this.TfsUri = TfsPathHelper.EnsureTfsUriWithoutDefaultCollection(mWorkspace.VersionControlServer.TeamProjectCollection.Uri.AbsoluteUri);
            }
        }

        public static TfsServerProxy CreateForCurrentContext(DTE2 dte)
        {
            if (dte == null)
            {
                throw new ArgumentNullException("dte");
            }

            Workspace workspace = null;

            try
            {
                // The "as" cast yields null when the returned object is not a VersionControlExt,
                // which leaves the workspace null without an exception.
                VersionControlExt vcExt = dte.GetObject("Microsoft.VisualStudio.TeamFoundation.VersionControl.VersionControlExt") as VersionControlExt;
                workspace = vcExt != null ? vcExt.SolutionWorkspace : null;
            }
            catch (Exception ex)
            {
                // WriteError needs the IDE object and the dispatcher that EnsureInitialized
                // stores. This call replaces any earlier values with this dte and the current
                // thread's dispatcher.
                VisualStudioTracer.EnsureInitialized(dte);
                VisualStudioTracer.WriteError("Could not load TFS staff.", ex);
            }

            return new TfsServerProxy(workspace);
        }

        public bool TryGetServerPath(string localPath, out string serverPath)
        {
            if (localPath == null)
            {
                throw new ArgumentNullException("localPath");
            }

            if (string.IsNullOrWhiteSpace(localPath))
            {
                throw new ArgumentException("localPath is empty or contains only whitespaces");
            }

            // A missing workspace and an unmapped path give the same result: false, with a null
            // serverPath.
            if (mWorkspace != null && mWorkspace.IsLocalPathMapped(localPath))
            {
                serverPath = mWorkspace.GetServerItemForLocalItem(localPath);
                return true;
            }

            serverPath = null;
            return false;
        }

        public bool TryGetWorkspaceChangesetId(string localPath, out string changesetId)
        {
            if (localPath == null)
            {
                throw new ArgumentNullException("localPath");
            }

            if (string.IsNullOrWhiteSpace(localPath))
            {
                throw new ArgumentException("localPath is empty or contains only whitespaces");
            }

            if (mWorkspace != null && mWorkspace.IsLocalPathMapped(localPath))
            {
                // GetLocalVersions returns one array per ItemSpec. With a single spec and no
                // recursion, the first array holds only this file's entries, and the first of
                // those supplies the version.
                var localVersions = mWorkspace.GetLocalVersions(
                    new ItemSpec[] { new ItemSpec(localPath, RecursionType.None) }, false).FirstOrDefault();
                if (localVersions != null)
                {
                    var lastLocalVersion = localVersions.FirstOrDefault();
                    if (lastLocalVersion != null)
                    {
                        // The local version number becomes the changeset id text, for example 1234
                        // becomes "1234".
                        changesetId = lastLocalVersion.Version.ToString();
                        return true;
                    }
                }
            }

            changesetId = null;
            return false;
        }

        public string TryGetBranchName(string serverPath)
        {
            return null;
        }
    }
}
