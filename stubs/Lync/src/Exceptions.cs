// Stand-in for the Lync client SDK (Microsoft.Lync.Model), written from its callers in Weltetra.TaldeRa.UserActivity.App
// (LyncStatusWatcher.cs); not the vendor's library.
namespace Microsoft.Lync.Model
{
    using System;

    /// <summary>
    /// No Lync client process is running.
    /// </summary>
    public class ClientNotFoundException : Exception
    {
        public ClientNotFoundException(string message)
            : base(message)
        {
        }
    }

    /// <summary>
    /// The client is running but not signed in.
    /// </summary>
    public class NotSignedInException : Exception
    {
        public NotSignedInException(string message)
            : base(message)
        {
        }
    }
}
