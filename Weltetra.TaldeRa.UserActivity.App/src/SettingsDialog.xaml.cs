/*
 * This settings window fills its controls from the application settings when it loads. On Apply it
 * checks the input, writes the values back, saves them and refreshes the enabled recommendation
 * actions. Recommendation preferences are stored as entries like "name:ActA,ActB,;" and music
 * directories as entries like "name:path;", and both use the same recommendation name.
 * Window_Loaded builds one RecommendationBindingItem for each preference entry, and Apply rebuilds
 * both strings from those items.
 */
namespace Weltetra.TaldeRa.UserActivity.App {

	using System.Collections.Generic;
	using System.IO;
	using System.Windows;
	using System.Windows.Controls;

	using Weltetra.TaldeRa.Core;
	using Weltetra.TaldeRa.UserActivity.App.Properties;
	using Weltetra.TaldeRa.UserActivity.App.RecommendationActions;

	/// <summary>
	/// Interaction logic for SettingsDialog.xaml
	/// </summary>
	public partial class SettingsDialog {

		public SettingsDialog() {
			this.InitializeComponent();
		}

		private void Window_Loaded(object sender, RoutedEventArgs e) {
			this.mCommitIntervalSpin.Value = Settings.Default.CommitInterval.TotalMinutes;
			this.mActivityAgeToCommitSpin.Value = Settings.Default.ActivityAgeToCommit.TotalMinutes;
			this.mStartMiminizedCheckBox.IsChecked = Settings.Default.IsMinimizedOnStartup;
			this.mCodeLengthSpin.Value = Settings.Default.CodeInEventsLength;
			this.mIncludeCodeInEventsCheckBox.IsChecked = Settings.Default.IncludeCodeInEvents;
			this.mAnonymousUserNameTextBox.Text = Settings.Default.UserAnonymousName;
			this.mForceAnonymousUserNameCheckBox.IsChecked = Settings.Default.ForceUserAnonymousName;
			this.mMinimumTimeBetweenRecommendations.Value = Settings.Default.MinimumTimeBetweenRecommendations.TotalMinutes;

			var recActions = new Dictionary<string, string>();
			// Keys are the exported action type names and values are their display names. If two
			// exports share a type name, Add throws.
			foreach (var myExport in ComponentCache.Default.Container.GetExportedValues<IRecommendationAction>()) {
				recActions.Add(myExport.GetType().Name, myExport.GetName());
			}

			string recBinding;
			Dictionary<string, bool> dict;
			bool contains;
			string musicDirFromSettings = null;

			// Each non-empty entry must contain ':'. The text before the first ':' is the
			// recommendation name.
			string[] recBindings = Settings.Default.RecommendationPreferences.Split(new char[] { ';' });
			string[] musicDirsFromSettings = Settings.Default.MusicDirectory.Split(new char[] { ';' });
			foreach (var tmpRecBinding in recBindings) {

				if (tmpRecBinding.Length == 0) {
					continue;
				}

				recBinding = tmpRecBinding.Substring(0, tmpRecBinding.IndexOf(':'));
				dict = new Dictionary<string, bool>();

				string[] checkedItemsStrings = tmpRecBinding.Substring(tmpRecBinding.IndexOf(':') + 1).Split(new char[] { ',' });
				// dict only gets keys for actions that are both exported and listed, and their
				// value is always true. For example, "Weather:ActA,ActC," with exports ActA and
				// ActB gives {ActA: true}, and the empty item after the trailing comma matches
				// nothing.
				foreach (string recAction in recActions.Keys) {
					contains = false;
					foreach (string item in checkedItemsStrings) {
						if (item.Equals(recAction)) {
							contains = true;
							dict[recAction] = contains;
							break;
						}
					}
				}

				// This is reset for each binding, so a binding with no music entry gets "" rather
				// than the previous binding's directory.
				musicDirFromSettings = "";
				foreach (string tmpMusicDirFromSettings in musicDirsFromSettings) {
					if (tmpMusicDirFromSettings.Length == 0) {
						continue;
					}
					var musDirName = tmpMusicDirFromSettings.Substring(0, tmpMusicDirFromSettings.IndexOf(':'));
					if (recBinding == musDirName) {
						// The directory is everything after the first ':', so a path that contains
						// ':' itself is kept whole.
						musicDirFromSettings = tmpMusicDirFromSettings.Substring(tmpMusicDirFromSettings.IndexOf(':') + 1);
						break;
					}
				}

				RecommendationBindingItem item1 = new RecommendationBindingItem(recBinding, dict, recActions, musicDirFromSettings);
				this.mRecommendationBindings.Children.Add(item1);
			}
		}

		private void mApplyButton_Click(object sender, RoutedEventArgs e) {
			// A rejected name returns before anything is written to Settings.Default.
			if (string.IsNullOrWhiteSpace(this.mAnonymousUserNameTextBox.Text) || this.mAnonymousUserNameTextBox.Text.Length < 10) {
				MessageBox.Show("Please provide a user name for anonymous connection with minimal length of 10 characters.", "Field empty", MessageBoxButton.OK, MessageBoxImage.Error);
				return;
			}

			Settings.Default.CommitInterval = System.TimeSpan.FromMinutes(this.mCommitIntervalSpin.Value.Value);
			Settings.Default.ActivityAgeToCommit = System.TimeSpan.FromMinutes(this.mActivityAgeToCommitSpin.Value.Value);
			Settings.Default.MinimumTimeBetweenRecommendations = System.TimeSpan.FromMinutes(this.mMinimumTimeBetweenRecommendations.Value.Value);
			Settings.Default.IsMinimizedOnStartup = this.mStartMiminizedCheckBox.IsChecked.Value;
			Settings.Default.CodeInEventsLength = (int)this.mCodeLengthSpin.Value.Value;
			Settings.Default.IncludeCodeInEvents = this.mIncludeCodeInEventsCheckBox.IsChecked.Value;
			Settings.Default.UserAnonymousName = this.mAnonymousUserNameTextBox.Text.Trim();
			Settings.Default.ForceUserAnonymousName = this.mForceAnonymousUserNameCheckBox.IsChecked.Value;

			string recBindings = "";
			string musDirs = "";
			foreach (var child in this.mRecommendationBindings.Children) {
				var item = (RecommendationBindingItem)child;
				// The label's Name is the recommendation name. It is written into both strings so
				// Window_Loaded can pair them again, for example "Weather:ActA,;" and
				// "Weather:C:\Music;".
				recBindings += item.mRecommendationLabel.Name + ":"; // name od recommendation
				musDirs += item.mRecommendationLabel.Name + ":";
				foreach (var child1 in item.mRecommendationActions.Items) {
					// Only CheckBox items are read, and they are matched by type name. A checked
					// box adds its Name, which is the action type name used as a key when loading.
					if (child1.GetType().Name == typeof(CheckBox).Name) {
						// CheckBox
						if (((CheckBox)child1).IsChecked.Value) {
							recBindings += ((CheckBox)child1).Name + ",";
						}
					}
				}

				if (!item.mMusicDirectoryTextBox.Text.Equals("")) {
					// An empty text skips this check. A missing directory returns before Save, but
					// the values assigned above stay in Settings.Default in memory.
					if (!System.IO.Directory.Exists(item.mMusicDirectoryTextBox.Text)) {
						MessageBox.Show("Directory: " + item.mMusicDirectoryTextBox.Text + " does not exist.", "Field empty", MessageBoxButton.OK, MessageBoxImage.Error);
						return;
					}
				}

				musDirs += item.mMusicDirectoryTextBox.Text;
				musDirs += ";";
				recBindings += ";";
			}

			Settings.Default.MusicDirectory = musDirs;
			Settings.Default.RecommendationPreferences = recBindings;
			Settings.Default.Save();
			// This runs after the new preference string is assigned and saved.
			RecommendationBase.Default.RefreshEnabledActions();
			this.Close();
		}

		private void mCancelButton_Click(object sender, RoutedEventArgs e) {
			this.Close();
		}

		private void mGenerateAnonymousUserNameButton_Click(object sender, RoutedEventArgs e) {
			// A GUID string is 36 characters, so a generated name always passes the 10-character
			// minimum in Apply.
			this.mAnonymousUserNameTextBox.Text = System.Guid.NewGuid().ToString();
		}
	}
}
