using System;
using System.Xml.Serialization;
using System.ServiceModel;
using System.Diagnostics.Contracts;

namespace Weltetra.TaldeRa.Core.Svc
{
	/// <summary>
	/// Represents WCF security mode
	/// </summary>
	public sealed class WcfSecurityMode : ICloneable
	{
		/// <summary>
		/// Security mode type
		/// </summary>
		public enum ModeType
		{
			None = 0,
			NtlmTransportCredentialOnly = 1,
			BasicTransportCredentialOnly = 2,
		}

		/// <summary>
		/// If True, UserName/Password pair is supported
		/// </summary>
		[XmlIgnore]
		public bool IsUserNamePwdSupported
		{
			// Both transport-credential-only modes take a user name and password. A value outside
			// the enum, for example one cast from an int, throws.
			get
			{
				switch (Mode)
				{
					case WcfSecurityMode.ModeType.None:
						return false;
					case WcfSecurityMode.ModeType.NtlmTransportCredentialOnly:
					case WcfSecurityMode.ModeType.BasicTransportCredentialOnly:
						return true;
					default:
						throw new ArgumentException(String.Format("Security mode '{0}' is invalid", Mode.ToString()));
				}
			}
		}

		/// <summary>
		/// Type of security mode
		/// </summary>
		public WcfSecurityMode.ModeType Mode { get; set; }

		/// <summary>
		/// Constructor with default mode (None)
		/// </summary>
		public WcfSecurityMode()
			: this(WcfSecurityMode.ModeType.None)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="mode">Security mode type</param>
		public WcfSecurityMode(WcfSecurityMode.ModeType mode)
		{
			// The mode is not validated here. An undefined value only fails later, in
			// IsUserNamePwdSupported or CreateBasicHttpSecurity.
			this.Mode = mode;
		}

		/// <summary>
		/// Creates BasicHttpSecurityMode by readed mode
		/// </summary>
		/// <exception cref="ArgumentException">If Mode is not supported</exception>
		public BasicHttpSecurity CreateBasicHttpSecurity()
		{
			var bindingHttpSecurity = new BasicHttpSecurity();
			// An undefined mode throws instead of falling back to None.
			switch (Mode)
			{
				case ModeType.None:
					bindingHttpSecurity.Mode = BasicHttpSecurityMode.None;
					break;
				case ModeType.NtlmTransportCredentialOnly:
					bindingHttpSecurity.Mode = BasicHttpSecurityMode.TransportCredentialOnly;
					bindingHttpSecurity.Transport.ClientCredentialType = HttpClientCredentialType.Ntlm;
					break;
				case ModeType.BasicTransportCredentialOnly:
					bindingHttpSecurity.Mode = BasicHttpSecurityMode.TransportCredentialOnly;
					bindingHttpSecurity.Transport.ClientCredentialType = HttpClientCredentialType.Basic;
					break;
				default:
					throw new ArgumentException(String.Format("Security mode '{0}' is invalid", Mode.ToString()));
			}
			return bindingHttpSecurity;
		}

		/// <summary>
		/// Clone
		/// </summary>
		/// <returns>Clone of this instance</returns>
		public object Clone()
		{
			// A shallow copy is a full copy here, because Mode, an enum, is the only stored state.
			return this.MemberwiseClone();
		}
	}
}
