/*
 * A WCF client proxy that implements the watcher contract by passing each call unchanged to a
 * channel that ClientBase builds from a named endpoint in configuration.
 */
using Weltetra.TaldeRa.UserActivity.Svc.Interfaces;

namespace Weltetra.TaldeRa.UserActivity.App.Interfaces
{
	using System.ServiceModel;

	internal class VsActivityWatcherServiceClient : ClientBase<IVsActivityWatcherService>, IVsActivityWatcherService
	{
		/// <summary>
		/// The name must match a client endpoint entry in the application's configuration, or
		/// construction fails.
		/// </summary>
		public VsActivityWatcherServiceClient(string endpointConfigurationName)
			: base(endpointConfigurationName)
		{
		}
		
		public void NotifyIdeStateChange(IdeStateChangeDto eventDto)
		{
			// Channel is created on first use, and a service fault reaches the caller as an
			// exception here.
			Channel.NotifyIdeStateChange(eventDto);
		}

		public void NotifyIdeDocumentOperation(IdeDocumentOperationDto eventDto)
		{
			Channel.NotifyIdeDocumentOperation(eventDto);
		}

		public void NotifyIdeProjectOperation(IdeProjectOperationDto eventDto)
		{
			Channel.NotifyIdeProjectOperation(eventDto);
		}

		public void NotifyIdeCheckin(IdeCheckinDto eventDto)
		{
			Channel.NotifyIdeCheckin(eventDto);
		}

		public void NotifyIdeCodeOperation(IdeCodeOperationDto eventDto)
		{
			Channel.NotifyIdeCodeOperation(eventDto);
		}
	}
}
