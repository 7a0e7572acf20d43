// Stand-in for the Lync client SDK (Microsoft.Lync.Model), written from its callers in Weltetra.TaldeRa.UserActivity.App
// (LyncStatusWatcher.cs); not the vendor's library.
namespace Microsoft.Lync.Model
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// A contact of the client. Without a signed-in client its information cannot be read.
    /// </summary>
    public class Contact
    {
        internal Contact()
        {
        }

        public event EventHandler<ContactInformationChangedEventArgs> ContactInformationChanged;

        /// <summary>
        /// Returns the requested information (for Availability a boxed
        /// <see cref="ContactAvailability"/>). Throws <see cref="NotSignedInException"/> as no
        /// client is signed in.
        /// </summary>
        public object GetContactInformation(ContactInformationType contactInformationType)
        {
            throw new NotSignedInException("The Lync client is not signed in.");
        }
    }

    public enum ContactInformationType
    {
        Availability = 0
    }

    public enum ContactAvailability
    {
        Invalid = 0,
        None,
        Free,
        FreeIdle,
        Busy,
        BusyIdle,
        DoNotDisturb,
        TemporarilyAway,
        Away,
        Offline
    }

    public class ContactInformationChangedEventArgs : EventArgs
    {
        internal ContactInformationChangedEventArgs(IList<ContactInformationType> changedContactInformation)
        {
            ChangedContactInformation = changedContactInformation;
        }

        public IList<ContactInformationType> ChangedContactInformation { get; private set; }
    }
}
