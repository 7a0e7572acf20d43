/*
 * Wraps a WcfClientSettings instance and exposes its fields as bindable properties that write
 * straight through to it, raising change notifications only when a value actually differs.
 */
using Weltetra.TaldeRa.Core.Wpf;

namespace Weltetra.TaldeRa.Core.Svc.Wpf
{
	class WcfClientSettingsViewModel : WpfViewModel
	{
		private WcfClientSettings mWcfClientSettings;

		public WcfSecurityModeViewModel SecurityMode { get; private set; }

		public string BaseAddress
		{
			get { return mWcfClientSettings.BaseAddress; }
			set
			{
				// String inequality compares values, so assigning equal text raises no
				// notification.
				if (value != mWcfClientSettings.BaseAddress)
				{
					mWcfClientSettings.BaseAddress = value;
					RaisePropertyChanged(() => this.BaseAddress);
				}
			}
		}

		public string UserName
		{
			get { return mWcfClientSettings.UserName; }
			set
			{
				if (value != mWcfClientSettings.UserName)
				{
					mWcfClientSettings.UserName = value;
					RaisePropertyChanged(() => this.UserName);
				}
			}
		}

		public string Password
		{
			get { return mWcfClientSettings.Password.PasswordText; }
			set
			{
				// Compares the password text, not the Password objects, so retyping the same
				// password changes nothing.
				if (value != mWcfClientSettings.Password.PasswordText)
				{
					mWcfClientSettings.Password = (Password)value;
					RaisePropertyChanged(() => this.Password);
				}
			}
		}

		public bool BypassProxy
		{
			get { return mWcfClientSettings.BypassProxy; }
			set
			{
				if (value != mWcfClientSettings.BypassProxy)
				{
					mWcfClientSettings.BypassProxy = value;
					RaisePropertyChanged(() => this.BypassProxy);
				}
			}
		}

		public WcfClientSettingsViewModel(WcfClientSettings wcfClientSettings)
		{
			mWcfClientSettings = wcfClientSettings;
			// Built once over the settings' current WcfSecurityMode; if the settings object's
			// SecurityMode is replaced later, this view model still points at the old one.
			SecurityMode = new WcfSecurityModeViewModel(mWcfClientSettings.SecurityMode);
		}
	}
}
