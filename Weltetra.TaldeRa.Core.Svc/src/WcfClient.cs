using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Configuration;
using System.ServiceModel.Description;
using System.Web;
using Weltetra.WSFramework.Settings;

namespace Weltetra.TaldeRa.Core.Svc
{
	/// <summary>
	/// Client proxy base
	/// </summary>
	/// <typeparam name="T">Type of contract interface for proxy</typeparam>
	public abstract class WcfClient<T> where T : class
	{
		// client generated configuration (app.config)
		private string mEndpointConfigurationName = null;
		// auth. mode in generated configuration (app.config)
		private string mUserName = null;
		private string mPassword = null;
		// configuration in code
		private Binding mBinding;
		private EndpointAddress mEndpointAddress;

		/// <summary>
		/// Registers endpoint behavior of ClientBaseImpl
		/// </summary>
		protected abstract void RegisterEndpointBehaviors(KeyedByTypeCollection<IEndpointBehavior> behaviors);
		/// <summary>
		/// Creates endpoint address
		/// </summary>
		/// <param name="settings">Given client settings</param>
		/// <returns>Endpoint address</returns>
		protected abstract EndpointAddress CreateEndpointAddress(WcfClientSettings settings);

		// for reflection
		public WcfClient()
			: this((string)null)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="connectionStringName">Name of the connection string to read. By default use type name.</param>
		public WcfClient(string connectionStringName)
		{
			// required keys
			var requiredKeys = new[] { "Endpoint" };
			// optional keys
			var optionalKeys = new[] { "UserName", "Password" };

			ConnectionStringReader connectionStringReader = new ConnectionStringReader(
				requiredKeys,
				optionalKeys,
				String.IsNullOrEmpty(connectionStringName) ? GetType().FullName : connectionStringName
			);

			mEndpointConfigurationName = connectionStringReader["Endpoint"];
			mUserName = HttpUtility.UrlDecode(connectionStringReader["UserName"]);
			mPassword = HttpUtility.UrlDecode(connectionStringReader["Password"]);
		}

		/// <summary>
		/// Constructor. Configure proxy programatically.
		/// </summary>
		/// <param name="settings">Given client settings</param>
		/// <exception cref="ArgumentNullException">If one argument is null</exception>
		public WcfClient(WcfClientSettings settings)
		{
			if (settings == null)
			{
				throw new ArgumentNullException("settings");
			}

			mBinding = settings.CreateBinding();
			mEndpointAddress = CreateEndpointAddress(settings);

			if (settings.SecurityMode.IsUserNamePwdSupported)
			{
				mUserName = settings.UserName;
				mPassword = settings.Password.PasswordText;
			}
		}

		private class ClientBaseImpl : ClientBase<T>
		{
			public T ChannelPub { get { return Channel; } }

			public ClientBaseImpl(string endpointConfigurationName)
				: base(endpointConfigurationName)
			{
			}

			public ClientBaseImpl(Binding binding, EndpointAddress endpointAddress)
				: base(binding, endpointAddress)
			{
			}
		}

		/// <summary>
		/// Executes service operation over the active proxy channel
		/// </summary>
		/// <param name="serviceOperation">Service operation description</param>
		/// <exception cref="ArgumentNullException">If serviceOperation is null</exception>
		protected void ExecuteServiceOperation(Action<T> serviceOperation)
		{
			if (serviceOperation == null)
			{
				throw new ArgumentNullException("serviceOperation");
			}

			var client = CreateClient();
			var success = false;
			try
			{
				client.Open(); // open connection if closed
				serviceOperation(client.ChannelPub);
				client.Close(); // should be try + finally
				success = true;
			}
			finally
			{
				if (!success)
				{
					client.Abort(); // in case of error
				}
			}
		}

		/// <summary>
		/// Executes service operation over the active proxy channel
		/// </summary>
		/// <param name="serviceOperation">Service operation description</param>
		/// <exception cref="ArgumentNullException">If serviceOperation is null</exception>
		protected TOut ExecuteServiceOperation<TOut>(Func<T, TOut> serviceOperation)
		{
			if (serviceOperation == null)
			{
				throw new ArgumentNullException("serviceOperation");
			}

			var client = CreateClient();
			var success = false;
			TOut retVal;
			try
			{
				client.Open(); // open connection if closed
				retVal = serviceOperation(client.ChannelPub);
				client.Close(); // should be try + finally
				success = true;
			}
			finally
			{
				if (!success)
				{
					client.Abort(); // in case of error
				}
			}

			return retVal;
		}

		private ClientBaseImpl CreateClient()
		{
			ClientBaseImpl client;

			// configured in code, otherwise from config
			if (mBinding != null)
			{
				client = new ClientBaseImpl(mBinding, mEndpointAddress);
			}
			else
			{
				client = new ClientBaseImpl(mEndpointConfigurationName);
			}

			// authentication mode if any
			if (!String.IsNullOrEmpty(mUserName))
			{
				client.ClientCredentials.UserName.UserName = mUserName;
				client.ClientCredentials.UserName.Password = mPassword;

				client.ClientCredentials.Windows.ClientCredential.UserName = mUserName;
				client.ClientCredentials.Windows.ClientCredential.Password = mPassword;
			}

			// registration of proxy-specific endpoint behaviors
			RegisterEndpointBehaviors(client.Endpoint.Behaviors);

			return client;
		}
	}
}
