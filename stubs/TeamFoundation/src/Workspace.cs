// Stand-in for the TFS version-control client (Microsoft.TeamFoundation.VersionControl.Client),
// written from its callers in Weltetra.TaldeRa.Tagging.Core.VisualStudio (DocumentAstRcsFactory.cs) and Weltetra.TaldeRa.UserActivity.App.Interfaces (TfsServerProxy.cs); not the
// vendor's library.
namespace Microsoft.TeamFoundation.VersionControl.Client
{
    using System;

    /// <summary>
    /// A workspace with no mappings: nothing local is mapped to the server and nothing has a local
    /// version. No instance is handed out without a server.
    /// </summary>
    public class Workspace
    {
        internal Workspace(VersionControlServer versionControlServer)
        {
            VersionControlServer = versionControlServer;
        }

        public VersionControlServer VersionControlServer { get; private set; }

        public bool IsLocalPathMapped(string localPath)
        {
            return false;
        }

        /// <summary>
        /// Throws for every path, since none is mapped; callers ask IsLocalPathMapped first.
        /// </summary>
        public string GetServerItemForLocalItem(string localItem)
        {
            throw new InvalidOperationException(string.Format("'{0}' is not mapped in the workspace.", localItem));
        }

        /// <summary>
        /// One array per item spec, each empty: no item has a local version.
        /// </summary>
        public LocalVersion[][] GetLocalVersions(ItemSpec[] itemSpecs, bool sortData)
        {
            var result = new LocalVersion[itemSpecs.Length][];
            for (int i = 0; i < itemSpecs.Length; i++)
            {
                result[i] = new LocalVersion[0];
            }
            return result;
        }
    }

    /// <summary>
    /// The version of an item held in a workspace.
    /// </summary>
    public class LocalVersion
    {
        internal LocalVersion(int version)
        {
            Version = version;
        }

        public int Version { get; private set; }
    }

    /// <summary>
    /// A local or server path with the depth to which it applies.
    /// </summary>
    public class ItemSpec
    {
        public ItemSpec(string item, RecursionType recursionType)
        {
            Item = item;
            RecursionType = recursionType;
        }

        public string Item { get; private set; }

        public RecursionType RecursionType { get; private set; }
    }

    public enum RecursionType
    {
        /// <summary>
        /// The item itself only.
        /// </summary>
        None = 0
    }
}
