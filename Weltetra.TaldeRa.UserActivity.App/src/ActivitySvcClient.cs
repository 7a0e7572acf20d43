/*
 * Exposes the activity service as one shared client: Default.CommitActivity wraps the call in a
 * lambda for the base class's ExecuteServiceOperation. The overrides supply the concrete
 * ActivitySvcClientWcf proxy and attach WcfCallDebuggingBehavior and AddUserAnonymousNameBehavior
 * to its endpoint.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Description;

using Weltetra.WSFramework.Svc.WcfClient;
using Weltetra.TaldeRa.UserActivity.Svc.Interfaces;

namespace Weltetra.TaldeRa.UserActivity.App
{
	internal class ActivitySvcClient : WcfClient<IActivitySvc>
	{
		#region Public static methods
		
		public static ActivitySvcClient Default
		{
			get
			{
				return mInstance.Value;
			}
		}
		#endregion
		#region Public methods
		
		
		public void CommitActivity(ActivityDto activity)
		{
			// The cast assumes the client passed in was made by CreateClientImpl, the only place
			// here that builds an ActivitySvcClientWcf.
			ExecuteServiceOperation(client => ((ActivitySvcClientWcf)(client)).CommitActivity(activity));
		}
		#endregion
		#region Protected methods
		
		protected override void RegisterEndpointBehaviors(System.Collections.Generic.KeyedByTypeCollection<IEndpointBehavior> behaviors)
		{
			behaviors.Add(new WcfCallDebuggingBehavior());
			behaviors.Add(new AddUserAnonymousNameBehavior());
		}
		protected override ClientBase<IActivitySvc> CreateClientImpl(string endpointConfigurationName)
		{
			return new ActivitySvcClientWcf(endpointConfigurationName);
		}
		#endregion
		#region Construction
		public ActivitySvcClient()
		{
		}
		#endregion
		#region Private static methods and classes
		/// <summary>
		/// Lazy creates the shared instance on the first read of Default, and only once even under
		/// concurrent access.
		/// </summary>
		private static readonly Lazy<ActivitySvcClient> mInstance = new Lazy<ActivitySvcClient>(() => 
			new ActivitySvcClient());
		#endregion
	}
}
