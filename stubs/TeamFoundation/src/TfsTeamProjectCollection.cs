// Stand-in for the TFS client (Microsoft.TeamFoundation.Client), written from its callers in Weltetra.TaldeRa.Tagging.Core.VisualStudio
// (DocumentAstRcsFactory.cs) and Weltetra.TaldeRa.UserActivity.App.Interfaces (TfsServerProxy.cs); not the vendor's library.
namespace Microsoft.TeamFoundation.Client
{
    using System;

    using Microsoft.TeamFoundation.VersionControl.Client;

    /// <summary>
    /// A team project collection addressed by its URI. No server is contacted: the only service it
    /// hands out is a <see cref="VersionControlServer"/> that knows no workspaces.
    /// </summary>
    public class TfsTeamProjectCollection : IDisposable
    {
        private VersionControlServer mVersionControlServer;

        public TfsTeamProjectCollection(Uri uri)
        {
            Uri = uri;
        }

        public Uri Uri { get; private set; }

        /// <summary>
        /// Returns the collection's <see cref="VersionControlServer"/> (one per collection) and
        /// null for any other service type.
        /// </summary>
        public T GetService<T>()
        {
            if (typeof(T) == typeof(VersionControlServer))
            {
                if (mVersionControlServer == null)
                {
                    mVersionControlServer = new VersionControlServer(this);
                }
                return (T)(object)mVersionControlServer;
            }
            return default(T);
        }

        /// <summary>
        /// Nothing to release: no connection is ever opened.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
