using System;
using System.Xml.Serialization;

namespace Weltetra.TaldeRa.UserActivity.Svc.Interfaces
{
	/// <summary>
	/// A base class for all events.
	/// </summary>
	[XmlRoot(Namespace = ActivityDto.XmlSchemaNamespace)]
	public abstract class EventDto
	{
		/// <summary>
		/// Time of the event.
		/// </summary>
		[XmlAttribute]
		public DateTime Time { get; set; }

		/// <summary>
		/// Whether this event is a milestone in the activity.
		/// </summary>
		[XmlAttribute]
		public bool IsMilestone { get; set; }
	}
}
