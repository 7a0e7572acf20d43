/*
 * Shows and edits the tagging add-in's settings, reading current values from the UserManager,
 * WcfClientManager, TagProfileManager and AnonymizationManager singletons when the window loads.
 * Each of the three service buttons opens a WcfClientSettingsDialog; when that dialog is accepted,
 * the button's handler stores the new settings, refreshes its text box and saves the
 * WcfClientManager at once. The profile button runs a selection dialog and then an activation
 * dialog before it refreshes the active profile line. User name and anonymization values are
 * written back only when the window closes, and a changed profile service setting triggers a
 * reload of line comment processors at that point.
 */
using System;
using System.Windows;
using Weltetra.TaldeRa.Core.Svc;
using Weltetra.TaldeRa.Core.Svc.Wpf;
using Weltetra.TaldeRa.Tagging.Core.VisualStudio;


namespace Weltetra.TaldeRa.Tagging.VsAddIn {
	public partial class TagSettingsDialog : Window {
		#region Fields -------------------------------------------------------------

		/// <summary>
		/// Set once the profile service settings have been accepted and saved, and never reset
		/// while the dialog lives; Window_Closed checks it to decide whether processors must be
		/// reloaded.
		/// </summary>
		private bool mTagProfileServiceSettingsChanged;

		#endregion


		#region Constructor --------------------------------------------------------

		public TagSettingsDialog() {
			InitializeComponent();
		}

		#endregion


		#region Event Handlers -----------------------------------------------------

		private void Window_Loaded(object sender, RoutedEventArgs e) {
			UpdateActiveProfileTextBlock();

			mCustomUserNameCheckBox.IsChecked = UserManager.Instance.IsCustomUserNameUsed;
			mCustomUserNameTextBox.Text = UserManager.Instance.CustomUserName;

			UpdateAstRcsServiceSettingsTextBox();
			UpdateTagServiceSettingsTextBox();
			UpdateTagProfileServiceSettingsTextBox();

			mAnonymizationServerUriTextBox.Text = AnonymizationManager.Instance.AnonymizationServerUri;
		}

		private void mOkButton_Click(object sender, RoutedEventArgs e) {
			// For a window opened with ShowDialog, setting DialogResult closes it, so
			// Window_Closed runs next.
			DialogResult = true;
		}

		private void Window_Closed(object sender, EventArgs e) {
			// Runs on every close whatever the DialogResult, so the user name and server URI in
			// the controls are stored however the window was dismissed.
			UserManager.Instance.IsCustomUserNameUsed = mCustomUserNameCheckBox.IsChecked.Value;
			UserManager.Instance.CustomUserName = mCustomUserNameTextBox.Text;

			AnonymizationManager.Instance.AnonymizationServerUri = mAnonymizationServerUriTextBox.Text;

			if (mTagProfileServiceSettingsChanged) {
				// This window has already closed, so the application's main window is passed as
				// the owner of the load dialog.
				new LineCommentProcessorLoadDialog().ShowDialogAndLoad(System.Windows.Application.Current.MainWindow);
			}
		}

		private void mSelectProfileButton_Click(object sender, RoutedEventArgs e) {
			TagProfileSelectionDialog selectDialog = new TagProfileSelectionDialog() { Owner = this };
			bool? result = selectDialog.ShowDialog();

			// A null or false result means the selection was cancelled; the activation step runs
			// only after a confirmed choice.
			if (result.HasValue && result.Value) {
				TagProfileActivationDialog activateDialog = new TagProfileActivationDialog();
				bool? activated = activateDialog.ShowDialogAndActivateProfile(selectDialog.ProfileId, this);

				// The text block is refreshed only when activation reports true, so a cancelled or
				// failed activation leaves the previous profile shown.
				if (activated.HasValue && activated.Value) {
					UpdateActiveProfileTextBlock();
				}
			}
		}

		private void UpdateActiveProfileTextBlock() {
			// For example, a profile named Default with description Team rules is shown as
			// "Default (Team rules)".
			if (TagProfileManager.Instance.ActiveTagProfile != null) {
				mActiveProfileTextBlock.Text
					= string.Format("{0} ({1})", TagProfileManager.Instance.ActiveTagProfile.Name, TagProfileManager.Instance.ActiveTagProfile.Description);
			} else {
				mActiveProfileTextBlock.Text = "<No profile>";
			}
		}

		private void mAstRcsServiceSettingsButton_Click(object sender, RoutedEventArgs e) {
			WcfClientSettingsDialog dialog = new WcfClientSettingsDialog(WcfClientManager.Instance.AstRcsServiceSettings, title: "AST RCS") { Owner = this };
			bool? result = dialog.ShowDialog();

			if (result.HasValue && result.Value) {
				WcfClientManager.Instance.AstRcsServiceSettings = dialog.WcfClientSettings;
				UpdateAstRcsServiceSettingsTextBox();
				WcfClientManager.Instance.Save();
			}
		}

		private void mTagServiceSettingsButton_Click(object sender, RoutedEventArgs e) {
			WcfClientSettingsDialog dialog = new WcfClientSettingsDialog(WcfClientManager.Instance.TagServiceSettings, title: "ITM") { Owner = this };
			bool? result = dialog.ShowDialog();

			if (result.HasValue && result.Value) {
				WcfClientManager.Instance.TagServiceSettings = dialog.WcfClientSettings;
				UpdateTagServiceSettingsTextBox();
				WcfClientManager.Instance.Save();
			}
		}

		private void mTagProfileServiceSettingsButton_Click(object sender, RoutedEventArgs e) {
			WcfClientSettingsDialog dialog = new WcfClientSettingsDialog(WcfClientManager.Instance.TagProfileServiceSettings, title: "Profiles") { Owner = this };
			bool? result = dialog.ShowDialog();

			if (result.HasValue && result.Value) {
				WcfClientManager.Instance.TagProfileServiceSettings = dialog.WcfClientSettings;
				UpdateTagProfileServiceSettingsTextBox();
				WcfClientManager.Instance.Save();

				// Unlike the other two services, a profile service change also requires the
				// processors to be reloaded when the window closes.
				mTagProfileServiceSettingsChanged = true;
			}
		}

		private void UpdateAstRcsServiceSettingsTextBox() {
			UpdateServiceSettingsTextBox(mAstRcsServiceSettingsTextBox, WcfClientManager.Instance.AstRcsServiceSettings);
		}

		private void UpdateTagServiceSettingsTextBox() {
			UpdateServiceSettingsTextBox(mTagServiceSettingsTextBox, WcfClientManager.Instance.TagServiceSettings);
		}

		private void UpdateTagProfileServiceSettingsTextBox() {
			UpdateServiceSettingsTextBox(mTagProfileServiceSettingsTextBox, WcfClientManager.Instance.TagProfileServiceSettings);
		}

		private void UpdateServiceSettingsTextBox(System.Windows.Controls.TextBox textBox, WcfClientSettings settings) {
			// Null settings set the text to null, which leaves the text box empty rather than
			// throwing.
			textBox.Text = settings != null ? settings.BaseAddress : null;
		}

		#endregion
	}
}
