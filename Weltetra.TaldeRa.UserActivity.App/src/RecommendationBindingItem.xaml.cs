namespace Weltetra.TaldeRa.UserActivity.App {

	using System.Collections.Generic;
	using System.Windows.Controls;

	/// <summary>
	/// One recommendation type in the settings dialog: its name, a check box per action and its
	/// music directory. SettingsDialog reads the type back from the label's Name and each checked
	/// action from its check box's Name.
	/// </summary>
	public partial class RecommendationBindingItem {

		/// <param name="recommendation">The recommendation type, e.g. makeHappy.</param>
		/// <param name="checkedActions">Action type names that are enabled for it (true).</param>
		/// <param name="actions">Every action: type name to the name shown.</param>
		/// <param name="musicDirectory">Its music directory, or empty.</param>
		public RecommendationBindingItem(string recommendation, Dictionary<string, bool> checkedActions, Dictionary<string, string> actions, string musicDirectory) {
			this.InitializeComponent();

			this.mRecommendationLabel.Name = recommendation;
			this.mRecommendationLabel.Content = recommendation;
			foreach (var action in actions) {
				bool isChecked;
				checkedActions.TryGetValue(action.Key, out isChecked);
				this.mRecommendationActions.Items.Add(new CheckBox { Name = action.Key, Content = action.Value, IsChecked = isChecked });
			}
			this.mMusicDirectoryTextBox.Text = musicDirectory;
		}
	}
}
