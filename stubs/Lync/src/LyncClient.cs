// Stand-in for the Lync client SDK (Microsoft.Lync.Model), written from its callers in Weltetra.TaldeRa.UserActivity.App
// (LyncStatusWatcher.cs); not the vendor's library.
namespace Microsoft.Lync.Model
{
    using System;

    /// <summary>
    /// The running Lync client. No client can run here, so <see cref="GetClient"/> always throws
    /// <see cref="ClientNotFoundException"/>.
    /// </summary>
    public class LyncClient
    {
        private LyncClient()
        {
        }

        public event EventHandler<ClientStateChangedEventArgs> StateChanged;

        public event EventHandler ClientDisconnected;

        public ClientState State { get; private set; }

        public ClientCapabilities Capabilities { get; private set; }

        public Self Self { get; private set; }

        /// <summary>
        /// Returns the running client; throws <see cref="ClientNotFoundException"/> when none is
        /// running, which is always the case here.
        /// </summary>
        public static LyncClient GetClient()
        {
            throw new ClientNotFoundException("No Lync client is running.");
        }
    }

    public enum ClientState
    {
        Invalid = 0,
        SignedOut,
        SignedIn,
        SigningOut
    }

    [Flags]
    public enum ClientCapabilities
    {
        None = 0
    }

    public class ClientStateChangedEventArgs : EventArgs
    {
        internal ClientStateChangedEventArgs(ClientState newState)
        {
            NewState = newState;
        }

        public ClientState NewState { get; private set; }
    }

    /// <summary>
    /// The signed-in user.
    /// </summary>
    public class Self
    {
        internal Self(Contact contact)
        {
            Contact = contact;
        }

        public Contact Contact { get; private set; }
    }
}
