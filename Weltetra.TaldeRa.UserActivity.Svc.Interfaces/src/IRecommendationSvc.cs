/*
 * Declares a four-operation WCF contract that uses XmlSerializer formatting and the activity
 * contracts' namespace; emotions and supported recommendations travel as plain strings, and a
 * recommendation travels as RecommendationDto.
 */
using System.ServiceModel;

namespace Weltetra.TaldeRa.UserActivity.Svc.Interfaces
{
	/// <summary>
	/// WCF contract for user activity recommendation service.
	/// </summary>
	[ServiceContract(Namespace = ActivityDto.XmlSchemaNamespace)]
	[XmlSerializerFormat(SupportFaults = true)]
	public interface IRecommendationSvc
	{
		[OperationContract]
		string GetEmotion();

		[OperationContract]
		string SendEmotion(string emotion);

		[OperationContract]
		string GetSupportedRecommendations();

		[OperationContract]
		RecommendationDto GetRecommendation();
	}
}
