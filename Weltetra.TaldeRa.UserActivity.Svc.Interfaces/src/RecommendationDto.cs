using System.ComponentModel.Composition;
using System.Xml.Serialization;

namespace Weltetra.TaldeRa.UserActivity.Svc.Interfaces
{
	/// <summary>
	/// DTO of a parametrized recommendation.
	/// </summary>
	[XmlRoot(Namespace = "http://www.weltetra.com/TaldeRa/IActivitySvc")]
	[Export(typeof(RecommendationDto))]
	public class RecommendationDto
	{
		/// <summary>
		/// Type of the recommendation.
		/// </summary>
		[XmlAttribute]
		public string Type { get; set; }

		/// <summary>
		/// Type specific recommendation params.
		/// </summary>
		[XmlElement]
		public string Params { get; set; }
	}
}
