using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;

using Weltetra.WSFramework.Settings;

namespace Weltetra.WSFramework.Svc.WcfClient
{
	/// <exclude/>
	public abstract class WcfClient<T> where T : class
	{
		/// <summary>
		/// The three settings are held per instance, so each client keeps the values read by its
		/// own constructor.
		/// </summary>
		private string mEndpointConfigurationName;
		private string mUserName;
		private string mPassword;
		/// <exclude/>
		protected abstract void RegisterEndpointBehaviors(KeyedByTypeCollection<IEndpointBehavior> behaviors);
		/// <exclude/>
		protected abstract ClientBase<T> CreateClientImpl(string endpointConfigurationName);

		/// <exclude/>
		public WcfClient()
		{
			IList<string> reqConfigNames = new [] { "Endpoint" };
			IList<string> optConfigNames = new [] { "UserName", "Password" };
			// Configuration is looked up by the runtime type's full name, so each derived client
			// class gets its own entry; "Endpoint" is required while user name and password may be
			// absent.
			ConnectionStringReader conStringReader = new ConnectionStringReader(reqConfigNames, optConfigNames, this.GetType().FullName);
			mEndpointConfigurationName = conStringReader["Endpoint"];
			mUserName = conStringReader["UserName"];
			mPassword = conStringReader["Password"];
		}

		/// <exclude/>
		protected void ExecuteServiceOperation(Action<ClientBase<T>> serviceOperation)
		{
			if (serviceOperation == null) throw new ArgumentNullException("serviceOperation");

			ClientBase<T> client = CreateClient();
			// The flag lets the finally block tell a normal close from a failure at Open, at the
			// operation or at Close itself.
			bool success = false;
			try
			{
				client.Open();
				serviceOperation(client);
				client.Close();
				success = true;
			}
			finally
			{
				// !!! POZOR !!! (v pripade vynimek) zavolat na instanci vzdy .Close alebo .Dispose (resp. using)
				// inak sluzba zostane na testovacom systeme zablokovana a nebude moct prijimat requesty
				if (!success) client.Abort();
			}
		}

		private ClientBase<T> CreateClient()
		{
			// Credentials and behaviors are applied after construction and before Open, because a
			// channel cannot take them once it is opened.
			ClientBase<T> serviceProxy = this.CreateClientImpl(mEndpointConfigurationName);

			#pragma warning disable 0618
			// Credentials are set only when a user name is configured; the same pair is then
			// applied as both UserName and Windows credentials.
			if( !string.IsNullOrEmpty(mUserName) )
			{
				// https://msdn.microsoft.com/en-us/library/ms731177(v=vs.100).aspx
				serviceProxy.ClientCredentials.UserName.UserName = mUserName;
				serviceProxy.ClientCredentials.UserName.Password = mPassword;

				// http://stackoverflow.com/questions/8175161/wcf-service-throws-iisexpressunauthorizedaccessexception-access-is-denied-but
				serviceProxy.ClientCredentials.Windows.ClientCredential.UserName = mUserName;
				serviceProxy.ClientCredentials.Windows.ClientCredential.Password = mPassword;
			}
			#pragma warning restore 0618


			// Derived classes add their behaviors here, once for each proxy that is created.
			this.RegisterEndpointBehaviors(serviceProxy.Endpoint.Behaviors);

			return serviceProxy;
		}
	}
}
