using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Weltetra.TaldeRa.Core.Svc.Wpf
{
	/// <summary>
	/// Interaction logic for WcfClientSettingsControl.xaml
	/// </summary>
	public partial class WcfClientSettingsControl : UserControl
	{
		private WcfClientSettings mWcfClientSettings;
		private WcfClientSettingsViewModel mViewModel;

		/// <summary>
		/// Edited settings; the control changes the given instance
		/// </summary>
		public WcfClientSettings WcfClientSettings
		{
			get { return mWcfClientSettings; }
			set
			{
				mWcfClientSettings = value;
				mViewModel = new WcfClientSettingsViewModel(value);
				mPasswordBox.Password = value.Password.PasswordText;
				DataContext = mViewModel;
			}
		}

		/// <summary>
		/// Security modes offered for selection
		/// </summary>
		public IEnumerable<WcfSecurityMode.ModeType> SupportedSecurityModeTypes
		{
			get { return (IEnumerable<WcfSecurityMode.ModeType>)mSecurityModeComboBox.ItemsSource; }
			set { mSecurityModeComboBox.ItemsSource = value; }
		}

		public WcfClientSettingsControl()
		{
			InitializeComponent();
		}

		private void mPasswordBox_PasswordChanged(object sender, RoutedEventArgs e)
		{
			if (mViewModel != null)
			{
				mViewModel.Password = mPasswordBox.Password;
			}
		}
	}
}
