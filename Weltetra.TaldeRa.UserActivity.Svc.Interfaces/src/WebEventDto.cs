using System.Xml.Serialization;

namespace Weltetra.TaldeRa.UserActivity.Svc.Interfaces
{
	/// <summary>
	/// Abstraction of all web events.
	/// </summary>
	[XmlRoot(Namespace = ActivityDto.XmlSchemaNamespace)]
	public abstract class WebEventDto : EventDto
	{
		/// <summary>
		/// URL related to this event.
		/// </summary>
		[XmlAttribute]
		public string Url { get; set; }

		/// <summary>
		/// ID of the session this tab belongs to.
		/// </summary>
		[XmlAttribute]
		public int SessionId { get; set; }
	}
}
