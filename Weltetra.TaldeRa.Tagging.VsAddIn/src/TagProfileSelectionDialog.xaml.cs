/*
 * A modal WPF window that lets the user search tag profiles by name prefix, page through results
 * from the tag profile WCF service and pick one. All searches share one request object whose page
 * index and name filter persist between calls, so paging reuses the last submitted name, not the
 * text box's current content. Accepting stores the selected result's Id in ProfileId and sets
 * DialogResult to true.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using Weltetra.TaldeRa.Core.VisualStudioExtensions;
using Weltetra.TaldeRa.Tagging.Admin.Interfaces;
using Weltetra.TaldeRa.Tagging.Admin.Proxy;
using Weltetra.TaldeRa.Tagging.Core.VisualStudio;

namespace Weltetra.TaldeRa.Tagging.VsAddIn
{
	public partial class TagProfileSelectionDialog : Window
	{
		/// <summary>
		/// Fixed page size of 20; the search handlers change Page and NameStartPart in place.
		/// </summary>
		private readonly SearchTagProfileRequest mSearchRequest = new SearchTagProfileRequest()
		{
			PageSize = 20,
		};


		public string ProfileId { get; private set; }


		public TagProfileSelectionDialog()
		{
			this.InitializeComponent();
		}
		private void mOkButton_Click(object sender, RoutedEventArgs e)
		{
			this.AcceptDialog();
		}

		private void mProfilesItemsControl_MouseDoubleClick(object sender, MouseButtonEventArgs e)
		{
			if (this.mProfilesItemsControl.SelectedItem != null)
				this.AcceptDialog();
		}
		private void AcceptDialog()
		{
			// ProfileId stays null if nothing is selected.
			this.ProfileId = (this.mProfilesItemsControl.SelectedItem != null) ? ((TagProfileSearchResItemDto)this.mProfilesItemsControl.SelectedItem).Id : null;
			this.DialogResult = true;
		}

		private void mCancelButton_Click(object sender, RoutedEventArgs e)
		{
			this.DialogResult = false;
		}
		private void mSearchButton_Click(object sender, RoutedEventArgs e)
		{
			this.NewSearchProfilesAsync();
		}

		private void mNameTextBox_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.Return)
				this.NewSearchProfilesAsync();
		}
		private async void NewSearchProfilesAsync()
		{
			// Resetting to the first page keeps a new name from inheriting the previous page
			// index.
			this.mSearchRequest.Page = 0;
			this.mSearchRequest.NameStartPart = this.mNameTextBox.Text;
			await this.SearchProfilesAsync();
		}

		private async void mNextPageButton_Click(object sender, RoutedEventArgs e)
		{
			// The page is advanced before the call and rolled back if the search fails, so the
			// request keeps the page actually shown.
			++this.mSearchRequest.Page;
			if (!(await this.SearchProfilesAsync()))
				--this.mSearchRequest.Page;
		}

		private async void mPreviousPageButton_Click(object sender, RoutedEventArgs e)
		{
			--this.mSearchRequest.Page;
			if (!(await this.SearchProfilesAsync()))
				++this.mSearchRequest.Page;
		}


		private async System.Threading.Tasks.Task<bool> SearchProfilesAsync()
		{
			// These states are saved so that a failed search can restore them.
			var isEnabledNextPageButton = this.mNextPageButton.IsEnabled;
			var isEnabledPreviousPageButton = this.mPreviousPageButton.IsEnabled;

			// Disabling the buttons keeps overlapping searches from changing the shared Page.
			this.mSearchButton.IsEnabled = false;
			this.mNextPageButton.IsEnabled = false;
			this.mPreviousPageButton.IsEnabled = false;

			try
			{
				var lResponse = await WcfClientManager.Instance.CreateTagProfileServiceClient().SearchTagProfileAsync(this.mSearchRequest);
				this.mProfilesItemsControl.ItemsSource = lResponse.ResultSet;
				this.mPageTextBlock.Text = string.Format("{0}/{1}", lResponse.PageIndex + 1, lResponse.PageCnt);

				this.mSearchButton.IsEnabled = true;
				// Example: PageIndex 1 with PageCnt 3 shows "2/3", and both Next and Previous are
				// enabled.
				this.mNextPageButton.IsEnabled = (lResponse.PageIndex < lResponse.PageCnt - 1);
				this.mPreviousPageButton.IsEnabled = (lResponse.PageIndex != 0);

				return true;
			}
			catch (Exception e)
			{
				this.mSearchButton.IsEnabled = true;
				this.mNextPageButton.IsEnabled = isEnabledNextPageButton;
				this.mPreviousPageButton.IsEnabled = isEnabledPreviousPageButton;

				// The error is shown only while the window is visible, such as not after it closed
				// mid-request.
				if (this.IsVisible)
					TagLogger.Instance.DisplayAndWriteError("Cannot search tag profiles.", e);

				return false;
			}
		}

		private void mProfilesItemsControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			this.mOkButton.IsEnabled = (this.mProfilesItemsControl.SelectedItem != null);
		}
	}
}
