using System.ComponentModel.Composition;
using System.Xml.Serialization;

namespace Weltetra.TaldeRa.UserActivity.Svc.Interfaces
{
	/// <summary>
	/// DTO representing a code element event of IDE.
	/// </summary>
	[Export(typeof(EventDto))]
	[XmlRoot(Namespace = ActivityDto.XmlSchemaNamespace)]
	public class IdeCodeElementEventDto
		: IdeSlnPrjEventDto
	{
		/// <summary>
		/// Full name of class, method, or property.
		/// </summary>
		[XmlAttribute]
		public string ElementFullName { get; set; }

		/// <summary>
		/// Type of element to which this event is related.
		/// </summary>
		[XmlAttribute]
		public IdeCodeElementTypeEnum ElementType { get; set; }

		/// <summary>
		/// Type of the event.
		/// </summary>
		[XmlAttribute]
		public IdeCodeElementEventTypeEnum EventType { get; set; }

	}
}
