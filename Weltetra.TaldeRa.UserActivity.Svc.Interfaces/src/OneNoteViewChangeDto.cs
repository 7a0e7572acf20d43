using System.ComponentModel.Composition;
using System.Xml.Serialization;

namespace Weltetra.TaldeRa.UserActivity.Svc.Interfaces
{
	/// <summary>
	/// DTO representing a change in a read display type in OneNote.
	/// </summary>
	[Export(typeof(EventDto))]
	[XmlRoot(Namespace = ActivityDto.XmlSchemaNamespace)]
	public class OneNoteViewChangeDto 
		: OneNoteEventDto
	{
		/// <summary>
		/// Whether this event is for the main window, or a side note.
		/// </summary>
		public bool IsSideNote { get; set; }

		/// <summary>
		/// Selected read display type of the OneNote.
		/// </summary>
		public OneNoteViewTypeEnum ViewType { get; set; }
	}
}
