/*
 * Defines a WCF service contract with five operations, each sending one IDE activity event object
 * to a service endpoint; the operations are not marked one-way, so every call waits for the
 * service's reply.
 */
using Weltetra.TaldeRa.UserActivity.Svc.Interfaces;

namespace Weltetra.TaldeRa.UserActivity.App.Interfaces
{
	using System.ServiceModel;

	[ServiceContract]
	[XmlSerializerFormat(SupportFaults=true)]
	public interface IVsActivityWatcherService
	{
		[OperationContract]
		void NotifyIdeStateChange(IdeStateChangeDto eventDto);
		[OperationContract]
		void NotifyIdeDocumentOperation(IdeDocumentOperationDto eventDto);
		[OperationContract]
		void NotifyIdeProjectOperation(IdeProjectOperationDto eventDto);
		[OperationContract]
		void NotifyIdeCheckin(IdeCheckinDto eventDto);
		[OperationContract]
		void NotifyIdeCodeOperation(IdeCodeOperationDto eventDto);
	}
}
