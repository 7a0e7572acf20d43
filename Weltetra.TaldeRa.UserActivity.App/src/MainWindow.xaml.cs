namespace Weltetra.TaldeRa.UserActivity.App {

	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Windows;
	using System.Windows.Controls;

	using Weltetra.TaldeRa.UserActivity.App.Dordelix.Team14;

	/// <summary>
	/// The agent's window: the on/off switch of the recording (the composer's IsEnabled), the
	/// activities waiting in the local cache for upload, the log, the emotion question and the
	/// settings. Lists are read anew on Refresh.
	/// </summary>
	public partial class MainWindow {

		public MainWindow(ActivityComposer activityComposer) {
			this.InitializeComponent();
			this.DataContext = activityComposer;
		}

		private void Window_Loaded(object sender, RoutedEventArgs e) {
			this.RefreshView();
		}

		private void RefreshView() {
			this.mCacheStateText.Text = "Upload: " + ActivityCache.Instance.State;
			this.mActivitiesListBox.ItemsSource = ActivityCache.Instance.GetActivitiesInCache();
			this.mLogListView.ItemsSource = AppTracer.Instance.GetRows();
		}

		private void mRefreshButton_Click(object sender, RoutedEventArgs e) {
			this.RefreshView();
		}

		private void mActivitiesListBox_SelectionChanged(object sender, SelectionChangedEventArgs e) {
			var activity = this.mActivitiesListBox.SelectedItem as ActivityOverview;
			if (activity == null) {
				this.mActivityXmlTextBox.Text = string.Empty;
				return;
			}
			try {
				activity.LoadXmlData();
				this.mActivityXmlTextBox.Text = activity.XmlData;
			}
			catch (KeyNotFoundException ex) {
				// Uploaded (and so deleted) since the list was read.
				this.mActivityXmlTextBox.Text = ex.Message;
			}
		}

		private void mDeleteButton_Click(object sender, RoutedEventArgs e) {
			ActivityCache.Instance.DeleteActivities(this.mActivitiesListBox.SelectedItems.Cast<ActivityOverview>().Select(a => a.ActivityId).ToList());
			this.RefreshView();
		}

		private void mClearLogButton_Click(object sender, RoutedEventArgs e) {
			AppTracer.Instance.Clear();
			this.RefreshView();
		}

		private void mEmotionButton_Click(object sender, RoutedEventArgs e) {
			using (var form = new EmotionAskForm()) {
				form.ShowDialog();
				// Closing the form without a pick sends nothing.
				if (form.SelectedEmotion.HasValue) {
					try {
						string recommendation = RecommendationSvcClient.Default.SendEmotion(form.SelectedEmotion.Value.ToString());
						AppTracer.Instance.WriteInfo(string.Format("Emotion '{0}' sent; the server answered '{1}'.", form.SelectedEmotion.Value, recommendation));
					}
					catch (Exception ex) {
						AppTracer.Instance.WriteError(ex);
					}
				}
			}
			this.RefreshView();
		}

		private void mSettingsButton_Click(object sender, RoutedEventArgs e) {
			new SettingsDialog { Owner = this }.ShowDialog();
		}
	}
}
