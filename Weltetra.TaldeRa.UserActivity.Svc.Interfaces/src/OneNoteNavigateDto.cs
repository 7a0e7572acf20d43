using System.ComponentModel.Composition;
using System.Xml.Serialization;

namespace Weltetra.TaldeRa.UserActivity.Svc.Interfaces
{
	/// <summary>
	/// DTO representing a navigation in OneNote.
	/// </summary>
	[Export(typeof(EventDto))]
	[XmlRoot(Namespace = ActivityDto.XmlSchemaNamespace)]
	public class OneNoteNavigateDto
		: OneNoteEventDto
	{
		/// <summary>
		/// Currently selected Notebook.
		/// </summary>
		public OneNoteNotebookDto Notebook { get; set; }

		/// <summary>
		/// Currently selected SectionGroup.
		/// </summary>
		public OneNoteSectionGroupDto SectionGroup { get; set; }

		/// <summary>
		/// Currently selected Section.
		/// </summary>
		public OneNoteSectionDto Section { get; set; }

		/// <summary>
		/// Currently selected Page.
		/// </summary>
		public OneNotePageDto Page { get; set; }
	}
}
