using System;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.ServiceModel;
using System.Windows;
using Weltetra.TaldeRa.UserActivity.Svc;
using Weltetra.TaldeRa.UserActivity.Svc.Interfaces;
using Process = System.Diagnostics.Process;

namespace Weltetra.TaldeRa.UserActivity.App
{
    [Export(typeof (IActivityWatcher))]
    public class VsActivityWatcher : IActivityWatcher
    {
        private ActivityComposer mActivityComposer;
        private ServiceHost mHost;
        private bool mIsDisposed;

        public void Start(ActivityComposer activityComposer, SystemInputListener systemInputListener)
        {
            mActivityComposer = activityComposer;

            mHost = new ServiceHost(typeof (VsActivityWatcherService));
            mHost.Open();

            VsActivityWatcherService.EventNotified += VsActivityWatcherService_EventNotified;
        }

        public void Stop()
        {
            VsActivityWatcherService.EventNotified -= VsActivityWatcherService_EventNotified;
            mHost.Close();
            mHost = null;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public StateDto OnActivityFinishing()
        {
            return null;
        }

        /// <summary>
        /// Base Dispose(bool disposing) executes in two distinct scenarios.
        /// If disposing equals true, the method has been called directly
        /// or indirectly by user's code. Managed and unmanaged resources
        /// can be disposed.
        /// If disposing equals false, the method has been called by the
        /// runtime from inside the finalizer and you should not reference
        /// other objects. Only unmanaged resources can be disposed.
        /// </summary>
        /// <param name="isDisposing">Dispose called by user's code.</param>
        protected virtual void Dispose(bool isDisposing)
        {
            // Check to see if Dispose has already been called.
            if (!mIsDisposed)
            {
                // If disposing equals true, dispose all managed
                // and unmanaged resources.
                if (isDisposing)
                {
                    Stop();
                }

                // Note disposing has been done.
                mIsDisposed = true;
            }
        }

        void VsActivityWatcherService_EventNotified(EventDto eventDto)
        {
            mActivityComposer.BeginAddEvent(eventDto);
        }
    }
}
