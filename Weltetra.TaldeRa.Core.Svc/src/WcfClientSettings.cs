using System;
using System.Xml;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Xml.Serialization;
using System.Diagnostics.Contracts;

namespace Weltetra.TaldeRa.Core.Svc
{
	/// <summary>
	/// Client settings
	/// </summary>
	/// <remarks>WARNING: This class cannot be INotifyPropertyChanged because of XML serialization.</remarks>
	public class WcfClientSettings
	{
		/// <summary>
		/// Security mode
		/// </summary>
		public WcfSecurityMode SecurityMode
		{
			get { return mSecurityMode; }
			set
			{
				if (value == null) throw new ArgumentNullException("value");
				mSecurityMode = value;
			}
		}

		private WcfSecurityMode mSecurityMode = new WcfSecurityMode(WcfSecurityMode.ModeType.None);

		/// <summary>
		/// Base address
		/// </summary>
		public string BaseAddress { get; set; }

		/// <summary>
		/// User name
		/// </summary>
		public string UserName { get; set; }

		/// <summary>
		/// Password
		/// </summary>
		public Password Password
		{
			get { return mPassword; }
			set
			{
				if (value == null) throw new ArgumentNullException("mPassword");
				mPassword = value;
			}
		}

		private Password mPassword = new Password();

		/// <summary>
		/// BindingType
		/// </summary>
		public WcfBindingType BindingType { get; set; }

		/// <summary>
		/// If true, proxy is bypassed
		/// </summary>
		public bool BypassProxy { get; set; }

		/// <summary>
		/// Creates WCF binding (e.g. BasicHttpBinding)
		/// </summary>
		/// <exception cref="ArgumentException">If BindingType is not supported</exception>
		public Binding CreateBinding()
		{
			switch (BindingType)
			{
				case WcfBindingType.BasicHttp:
					var bindingHttp = new BasicHttpBinding();
					bindingHttp.Security = this.SecurityMode.CreateBasicHttpSecurity();
					bindingHttp.UseDefaultWebProxy = !this.BypassProxy;
					// buffers to maximum sizes
					bindingHttp.MaxBufferPoolSize = Int32.MaxValue;
					bindingHttp.MaxReceivedMessageSize = Int32.MaxValue;
					bindingHttp.MaxBufferSize = Int32.MaxValue;
					return bindingHttp;
				default:
					throw new ArgumentException(String.Format("Binding type '{0}' is invalid", BindingType.ToString()));
			}
		}

		/// <summary>
		/// Creates full address from BaseAddress and given relativeEndpointAddress: BaseAddress + "/" + relativeEndpointAddress
		/// </summary>
		/// <exception cref="ArgumentException">If relativeEndpointAddress is null, empty or whitespaces</exception>
		public EndpointAddress CreateServiceEndpointAddress(string relativeEndpointAddress)
		{
			if (relativeEndpointAddress == null)
			{
				throw new ArgumentNullException("relativeEndpointAddress");
			}
			if (string.IsNullOrWhiteSpace(relativeEndpointAddress))
			{
				throw new ArgumentException("relativeEndpointAddress is empty or contains only whitespaces");
			}
			string returnAddress;

			if (string.IsNullOrEmpty(BaseAddress))
			{
				returnAddress = PathHelper.BasicNormalizeUrl(relativeEndpointAddress, true);
			}
			else
			{
				returnAddress = PathHelper.CombineUrl(BaseAddress, relativeEndpointAddress);
			}

			return new EndpointAddress(returnAddress);
		}

		/// <summary>
		/// Clone
		/// </summary>
		public object Clone()
		{
			var clone = (WcfClientSettings)MemberwiseClone();
			clone.SecurityMode = (WcfSecurityMode)SecurityMode.Clone();
			return clone;
		}

		/// <summary>
		/// Binding type
		/// </summary>
		public enum WcfBindingType { BasicHttp }

		/// <summary>
		/// XML serializer for WcfSecurityMode
		/// </summary>
		private static readonly XmlSerializer mWcfSecurityModeSerializer = new XmlSerializer(typeof(WcfSecurityMode));

		/// <summary>
		/// XmlSerializerNamespaces without default xmlns:xsi and xmlns:xsd
		/// </summary>
		private static readonly XmlSerializerNamespaces mSerializerNamespacesWithoutDefaultNamespaces = new XmlSerializerNamespaces(
			new[] { new XmlQualifiedName(String.Empty, String.Empty) });
	}

	public class NamedWcfClientSettings : WcfClientSettings
	{
		public string Name { get; set; }
		public NamedWcfClientSettings() { }
		public NamedWcfClientSettings(string name)
		{
			this.Name = name;
		}
		public override string ToString()
		{
			return this.Name;
		}
	}
}
