using Weltetra.TaldeRa.Core.Wpf;

namespace Weltetra.TaldeRa.Core.Svc.Wpf
{
	/// <summary>
	/// View model of a security mode; user name and password apply only where the mode supports them
	/// </summary>
	class WcfSecurityModeViewModel : WpfViewModel
	{
		private WcfSecurityMode mWcfSecurityMode;

		public WcfSecurityMode.ModeType Mode
		{
			get { return mWcfSecurityMode.Mode; }
			set
			{
				if (value != mWcfSecurityMode.Mode)
				{
					mWcfSecurityMode.Mode = value;
					RaisePropertyChanged(() => this.Mode);
					RaisePropertyChanged(() => this.IsUserNamePwdSupported);
				}
			}
		}

		public bool IsUserNamePwdSupported
		{
			get { return mWcfSecurityMode.IsUserNamePwdSupported; }
		}

		public WcfSecurityModeViewModel(WcfSecurityMode wcfSecurityMode)
		{
			mWcfSecurityMode = wcfSecurityMode;
		}
	}
}
