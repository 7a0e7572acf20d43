namespace Weltetra.TaldeRa.UserActivity.App
{
    using System;
    using System.ComponentModel.Composition;
    using System.Windows.Threading;
    using System.Timers;
    using Weltetra.TaldeRa.UserActivity.Svc.Interfaces;
    using Microsoft.Lync.Model;

    /// <summary>
    /// Handles monitoring of lync status changes.
    /// </summary>
    [Export(typeof(IActivityWatcher))]
    public class LyncStatusWatcher : IActivityWatcher, IDisposable
    {
        // ---------------------------- FIELDS ----------------------------

        private ActivityComposer mActivityComposer;
        private object mSyncObject = new object();
        private Dispatcher mDispatcher;
        private LyncStatusTypeEnum mLastStatus = LyncStatusTypeEnum.NotSet;
        private bool mIsDisposed;
        /// <summary>
        /// The client
        /// </summary>
        private LyncClient mClient;
        /// <summary>
        /// The offline timer
        /// </summary>
        private Timer mOfflineTimer;
        // ---------------------------- METHODS ----------------------------

        /// <summary>
        /// Starts this instance.
        /// </summary>
        /// <param name="activityComposer">The activity composer.</param>
        /// <param name="systemInputListener">The system input listener.</param>
        public void Start(ActivityComposer activityComposer, SystemInputListener systemInputListener)
        {
            mActivityComposer = activityComposer;
            mDispatcher = Dispatcher.CurrentDispatcher;
            if (this.mOfflineTimer == null)
            {
                this.mOfflineTimer = new Timer(20000);
                this.mOfflineTimer.Elapsed += this.timer_Elapsed;
                this.mOfflineTimer.AutoReset = true;
                this.mOfflineTimer.Stop();
            }
            try
            {
                this.mClient = LyncClient.GetClient();
                this.mClient.ClientDisconnected -= this.client_ClientDisconnected;
                this.mClient.ClientDisconnected += this.client_ClientDisconnected;
                this.mClient.StateChanged -= new EventHandler<ClientStateChangedEventArgs>(client_StateChanged);
                this.mClient.StateChanged += new EventHandler<ClientStateChangedEventArgs>(client_StateChanged);
                if (this.mClient.State == ClientState.SignedIn)
                {
                    this.mClient.Self.Contact.ContactInformationChanged -= this.Contact_ContactInformationChanged;
                    this.mClient.Self.Contact.ContactInformationChanged += this.Contact_ContactInformationChanged;
                    this.SetStatus((ContactAvailability)this.mClient.Self.Contact.GetContactInformation(ContactInformationType.Availability));
                }
                else
                {
                    this.SetStatus(ContactAvailability.Offline);
                }
            }
            catch (ClientNotFoundException)
            {
                this.SetStatus(ContactAvailability.Offline);
            }
            this.mOfflineTimer.Start();
        }

        /// <summary>
        /// Stops this instance.
        /// </summary>
        public void Stop()
        {
            this.mOfflineTimer.AutoReset = false;
            this.mOfflineTimer.Stop();
            this.mOfflineTimer.Dispose();
            this.mOfflineTimer = null;
            if (this.mClient != null)
            {
                this.mClient.ClientDisconnected -= this.client_ClientDisconnected;
                this.mClient.StateChanged -= this.client_StateChanged;
                if (this.mClient.Self.Contact != null)
                {
                    this.mClient.Self.Contact.ContactInformationChanged -= this.Contact_ContactInformationChanged;
                }
            }
            this.mClient = null;
        }

        /// <summary>
        /// Disposes this instance.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Called when [activity finishing].
        /// </summary>
        public StateDto OnActivityFinishing()
        {
            return null;
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="isDisposing"> <c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected virtual void Dispose(bool isDisposing)
        {
            if (!this.mIsDisposed)
            {
                if (isDisposing)
                {
                    Stop();
                }
                this.mIsDisposed = true;
            }
        }

        /// <summary>
        /// Handles the Elapsed event of the timer control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ElapsedEventArgs"/> instance containing the event data.</param>
        private void timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            this.DispatchInspectClient();
        }

        /// <summary>
        /// Clients the state changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Microsoft.Lync.Model.ClientStateChangedEventArgs"/> instance containing the event data.</param>
        void client_StateChanged(object sender, ClientStateChangedEventArgs e)
        {
            if (e.NewState == ClientState.SignedIn)
            {
                this.DispatchInspectClient();
            }
        }

        /// <summary>
        /// Handles the ContactInformationChanged event of the Contact control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Microsoft.Lync.Model.ContactInformationChangedEventArgs"/> instance containing the event data.</param>
        void Contact_ContactInformationChanged(object sender, ContactInformationChangedEventArgs e)
        {
            try
            {
                if (this.mClient.State == ClientState.SigningOut || this.mClient.State == ClientState.SignedOut)
                {
                    this.SetStatus(ContactAvailability.Offline);
                    return;
                }
                if (this.mClient.State != ClientState.SignedIn)
                {
                    this.SetStatus(ContactAvailability.Offline);
                    return;
                }
                if (e.ChangedContactInformation.Contains(ContactInformationType.Availability))
                {
                    Contact lyncContact = sender as Contact;
                    ContactAvailability availability = (ContactAvailability)lyncContact.GetContactInformation(ContactInformationType.Availability);
                    this.SetStatus(availability);
                }
            }
            catch (NotSignedInException)
            {
                // the client may already be signed out while the event was still queued
                this.SetStatus(ContactAvailability.Offline);
            }
            catch (Exception ex)
            {
                AppTracer.Instance.WriteError(ex);
            }
        }

        /// <summary>
        /// Handles the ClientDisconnected event of the client control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        void client_ClientDisconnected(object sender, EventArgs e)
        {
            this.SetStatus(ContactAvailability.Offline);
        }

        private void DispatchInspectClient()
        {
            this.mDispatcher.Invoke((Action)(() =>
                this.InspectClient()
                ));
        }

        /// <summary>
        /// Inspects the client and updates the status.
        /// </summary>
        private void InspectClient()
        {
            try
            {
                if (this.mClient == null || this.mClient.State == ClientState.Invalid)
                {
                    if (this.mClient != null)
                    {
                        string clientInfo = this.mClient.State.ToString() + " *** " + this.mClient.Capabilities.ToString();
                    }
                    this.mClient = LyncClient.GetClient();
                    this.mClient.ClientDisconnected -= this.client_ClientDisconnected;
                    this.mClient.ClientDisconnected += this.client_ClientDisconnected;
                    this.mClient.StateChanged -= new EventHandler<ClientStateChangedEventArgs>(client_StateChanged);
                    this.mClient.StateChanged += new EventHandler<ClientStateChangedEventArgs>(client_StateChanged);
                }
                if (this.mClient != null && this.mClient.State == ClientState.SignedOut)
                {
                    this.SetStatus(ContactAvailability.Offline);
                }
                if (this.mClient != null && this.mClient.State == ClientState.SignedIn)
                {
                    if (this.mClient.Self.Contact != null)
                    {
                        this.mClient.Self.Contact.ContactInformationChanged -= this.Contact_ContactInformationChanged;
                        this.mClient.Self.Contact.ContactInformationChanged += this.Contact_ContactInformationChanged;
                        this.SetStatus((ContactAvailability)this.mClient.Self.Contact.GetContactInformation(ContactInformationType.Availability));
                    }
                    else
                    {
                        this.SetStatus(ContactAvailability.Offline);
                    }
                }
            }
            catch (NotSignedInException)
            {
                this.SetStatus(ContactAvailability.Offline);
            }
            catch (ClientNotFoundException)
            {
                this.SetStatus(ContactAvailability.Offline);
            }
            catch (Exception)
            {
                this.SetStatus(ContactAvailability.Offline);
            }
        }

        /// <summary>
        /// Sets the status.
        /// </summary>
        /// <param name="availability">The availability.</param>
        private void SetStatus(ContactAvailability availability)
        {
            LyncStatusTypeEnum status = this.GetLyncStatus(availability);

            if (this.mLastStatus != status)
            {
                this.mLastStatus = status;
                var lyncStatusChange = new LyncStatusChangeDto()
                                           {
                                               IsMilestone = true,
                                               Status = status,
                                               Time = DateTime.UtcNow
                                           };
                this.mActivityComposer.BeginAddEvent(lyncStatusChange);
            }
        }

        private LyncStatusTypeEnum GetLyncStatus(ContactAvailability availability)
        {
            switch (availability)
            {
                case ContactAvailability.Invalid:
                    return LyncStatusTypeEnum.InactiveOrUnknown;
                case ContactAvailability.None:
                    return LyncStatusTypeEnum.InactiveOrUnknown;
                case ContactAvailability.Free:
                    return LyncStatusTypeEnum.Active;
                case ContactAvailability.FreeIdle:
                    return LyncStatusTypeEnum.Away;
                case ContactAvailability.Busy:
                    return LyncStatusTypeEnum.Busy;
                case ContactAvailability.BusyIdle:
                    return LyncStatusTypeEnum.Away;
                case ContactAvailability.DoNotDisturb:
                    return LyncStatusTypeEnum.Busy;
                case ContactAvailability.TemporarilyAway:
                    return LyncStatusTypeEnum.Away;
                case ContactAvailability.Away:
                    return LyncStatusTypeEnum.Away;
                case ContactAvailability.Offline:
                    return LyncStatusTypeEnum.InactiveOrUnknown;
                default:
                    return LyncStatusTypeEnum.InactiveOrUnknown;
            }
        }
    }
}
