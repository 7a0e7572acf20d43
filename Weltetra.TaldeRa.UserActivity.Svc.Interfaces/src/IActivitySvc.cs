using System;
using System.ServiceModel;

namespace Weltetra.TaldeRa.UserActivity.Svc.Interfaces
{
	/// <summary>
	/// WCF contract for User activity storage service.
	/// </summary>
	[ServiceContract(Namespace = ActivityDto.XmlSchemaNamespace)]
	[XmlSerializerFormat(SupportFaults = true)]
	public interface IActivitySvc
	{
		/// <summary>
		/// Save activity to user activity archive.
		/// </summary>
		/// <param name="Activity">Activity to be stored.</param>
		[OperationContract]
		void CommitActivity(ActivityDto Activity);

		/// <summary>
		/// Fetches one stored activity by its ActivityId.
		/// </summary>
		[OperationContract]
		ActivityDto GetActivity(Guid guid);
		
		/// <summary>
		/// Returns the activities that match the filter, paged by PageStartIndex and PageSize.
		/// </summary>
		[OperationContract]
		ActivityDto[] GetActivities(ActivityFilter filter);
	}
}
