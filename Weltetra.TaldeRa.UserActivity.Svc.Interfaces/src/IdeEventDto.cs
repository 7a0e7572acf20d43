using System.Xml.Serialization;

namespace Weltetra.TaldeRa.UserActivity.Svc.Interfaces
{
	/// <summary>
	/// A base class for all events for which process ID is needed.
	/// </summary>
	[XmlRoot(Namespace = ActivityDto.XmlSchemaNamespace)]
	public abstract class IdeEventDto 
		: EventDto
	{
		/// <summary>
		/// IDE process ID.
		/// </summary>
		[XmlAttribute]
		public int IdePid { get; set; }
	}
}
