/*
 * Shows a modal WPF window while a tag profile is activated in the background, closing itself when
 * activation ends. ShowDialogAndActivateProfile must be called to open it, since it stores the
 * profile id that the Loaded handler then passes, with a fresh cancellation token, to the profile
 * manager. Success closes the dialog with true, while failure logs the error and closes it with
 * false. The Cancel button signals that token and closes the dialog with false right away.
 */
using System;
using System.Windows;

using Weltetra.TaldeRa.Tagging.Core.VisualStudio;

namespace Weltetra.TaldeRa.Tagging.VsAddIn
{
    /// <summary>
    /// Interaction logic for SetTagProfileDialog.xaml
    /// </summary>
    public partial class TagProfileActivationDialog : Window
    {
        #region Fields

        private string mProfileId;
        private SimpleCancellationToken mCancellationToken;

        #endregion

        #region Lifecycle

        /// <summary>
        /// Initializes a new instance of the <see cref="TagProfileActivationDialog" /> class.
        /// </summary>
        public TagProfileActivationDialog()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Functions

        /// <summary>
        /// Blocks until the dialog closes and returns its DialogResult.
        /// </summary>
        public bool? ShowDialogAndActivateProfile(string profileId, Window owner)
        {
            if (profileId == null) throw new ArgumentNullException("profileId");

            mProfileId = profileId;
            Owner = owner;

            return ShowDialog();
        }

        #endregion

        #region Events Handling

        private async void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Catches a dialog opened through plain ShowDialog, which leaves the id unset.
            if (string.IsNullOrWhiteSpace(mProfileId))
            {
                throw new InvalidOperationException("Use the 'ShowDialogAndActivateProfile' method to show this dialog.");
            }

            mCancellationToken = new SimpleCancellationToken();

            try
            {
                await TagProfileManager.Instance.ActivateProfileAsync(mProfileId, mCancellationToken);

                // Skips setting the result if Cancel has already closed the window.
                if (IsVisible)
                {
                    DialogResult = true;
                }
            }
            catch (Exception ex)
            {
                if (IsVisible)
                {
                    TagLogger.Instance.DisplayAndWriteError("Cannot set profile.", ex);
                    DialogResult = false;
                }
            }
        }

        private void mCancelButton_Click(object sender, RoutedEventArgs e)
        {
            mCancellationToken.Cancel();
            // Closes at once, without waiting for the activation to observe the cancel.
            DialogResult = false;
        }

        #endregion
    }
}
