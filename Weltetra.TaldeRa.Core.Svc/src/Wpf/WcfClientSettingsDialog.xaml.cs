/*
 * Modal window for editing WcfClientSettings through the embedded settings control; edits are made
 * on a clone of the passed settings, and the caller reads the result from WcfClientSettings after
 * the dialog returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Weltetra.TaldeRa.Core.Svc.Wpf
{
	/// <summary>
	/// Interaction logic for WcfClientSettingsDialog.xaml
	/// </summary>
	public partial class WcfClientSettingsDialog : Window
	{
		private static readonly Lazy<WcfSecurityMode.ModeType[]> mAllSecurityModes = new Lazy<WcfSecurityMode.ModeType[]>(
			()=>Enum.GetValues(typeof(WcfSecurityMode.ModeType)).Cast<WcfSecurityMode.ModeType>().ToArray()
		);

		public WcfClientSettings WcfClientSettings
		{
			get { return mWcfClientSettingsControl.WcfClientSettings; }
		}

		public WcfClientSettingsDialog(WcfClientSettings wcfClientSettings, IEnumerable<WcfSecurityMode.ModeType> supportedSecurityModeTypes = null, string title = null)
		{
			InitializeComponent();

			// Title "Billing" gives "Billing Connection"; a null title gives "Connection".
			this.Title = String.Format("{0}{1}Connection", title, !String.IsNullOrWhiteSpace(title) ? " " : null);

			mWcfClientSettingsControl.WcfClientSettings = wcfClientSettings != null ? (WcfClientSettings)wcfClientSettings.Clone() : new WcfClientSettings();
			// A null list of supported modes means every ModeType value, built once and shared by
			// all dialogs.
			mWcfClientSettingsControl.SupportedSecurityModeTypes =  supportedSecurityModeTypes ?? mAllSecurityModes.Value;
		}

		private void Button_Click(object sender, RoutedEventArgs e)
		{
			// Setting DialogResult closes the window and makes ShowDialog return true.
			this.DialogResult = true;
		}
	}
}
