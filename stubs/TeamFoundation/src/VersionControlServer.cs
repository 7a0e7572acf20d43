// Stand-in for the TFS version-control client (Microsoft.TeamFoundation.VersionControl.Client),
// written from its callers in Weltetra.TaldeRa.Tagging.Core.VisualStudio (DocumentAstRcsFactory.cs) and Weltetra.TaldeRa.UserActivity.App.Interfaces (TfsServerProxy.cs); not the
// vendor's library.
namespace Microsoft.TeamFoundation.VersionControl.Client
{
    using Microsoft.TeamFoundation.Client;

    /// <summary>
    /// Version control of one team project collection. With no server there are no workspaces.
    /// </summary>
    public class VersionControlServer
    {
        internal VersionControlServer(TfsTeamProjectCollection teamProjectCollection)
        {
            TeamProjectCollection = teamProjectCollection;
        }

        public TfsTeamProjectCollection TeamProjectCollection { get; private set; }

        /// <summary>
        /// Returns the workspace that maps localPath, or null. No workspace is known without a
        /// server, so this is always null.
        /// </summary>
        public Workspace TryGetWorkspace(string localPath)
        {
            return null;
        }
    }
}
