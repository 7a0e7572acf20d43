// Stand-in for the IDE's Team Foundation extension objects (Microsoft.VisualStudio.TeamFoundation,
// ...TeamFoundation.VersionControl), written from their callers in Weltetra.TaldeRa.Tagging.Core.VisualStudio (DocumentAstRcsFactory.cs)
// and Weltetra.TaldeRa.UserActivity.App.Interfaces (TfsServerProxy.cs); not the vendor's library.
namespace Microsoft.VisualStudio.TeamFoundation
{
    /// <summary>
    /// The IDE's server connection. Not connected: there is no active project context.
    /// </summary>
    public class TeamFoundationServerExt
    {
        public ProjectContextExt ActiveProjectContext
        {
            get { return null; }
        }
    }

    /// <summary>
    /// The project the IDE is connected to; DomainUri is the server's URI.
    /// </summary>
    public class ProjectContextExt
    {
        public string DomainUri { get; private set; }
    }
}

namespace Microsoft.VisualStudio.TeamFoundation.VersionControl
{
    using Microsoft.TeamFoundation.VersionControl.Client;

    /// <summary>
    /// The IDE's version-control extension. No solution is under version control, so there is
    /// no solution workspace.
    /// </summary>
    public class VersionControlExt
    {
        public Workspace SolutionWorkspace
        {
            get { return null; }
        }
    }
}
