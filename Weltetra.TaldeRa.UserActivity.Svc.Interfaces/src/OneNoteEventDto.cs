using System.Xml.Serialization;

namespace Weltetra.TaldeRa.UserActivity.Svc.Interfaces
{
	#region Base Class

	/// <summary>
	/// Abstraction of all OneNote events.
	/// </summary>
	[XmlRoot(Namespace = ActivityDto.XmlSchemaNamespace)]
	public abstract class OneNoteEventDto 
		: EventDto
	{
		/// <summary>
		/// HWND of the change OneNote window.
		/// </summary>
		[XmlAttribute]
		public int Hwnd { get; set; }
	}

	#endregion

	#region Nested Objects

	/// <summary>
	/// OneNote notebook information.
	/// </summary>
	public class OneNoteNotebookDto
	{
		/// <summary>
		/// OneNote notebook ID.
		/// </summary>
		[XmlAttribute]
		public string NotebookId { get; set; }

		/// <summary>
		/// OenNote notebook name.
		/// </summary>
		[XmlAttribute]
		public string Name { get; set; }

	}

	/// <summary>
	/// OneNote section group information.
	/// </summary>
	public class OneNoteSectionGroupDto
	{
		/// <summary>
		/// OneNote sectio group id.
		/// </summary>
		[XmlAttribute]
		public string SectionGroupId { get; set; }

		/// <summary>
		/// OneNote section group name.
		/// </summary>
		[XmlAttribute]
		public string Name { get; set; }
	}

	/// <summary>
	/// OneNote section information.
	/// </summary>
	public class OneNoteSectionDto
	{
		/// <summary>
		/// OneNote section id.
		/// </summary>
		[XmlAttribute]
		public string SectionId { get; set; }

		/// <summary>
		/// OneNote section name.
		/// </summary>
		[XmlAttribute]
		public string Name { get; set; }
	}

	/// <summary>
	/// OneNote page information.
	/// </summary>
	public class OneNotePageDto
	{
		/// <summary>
		/// OneNote page id.
		/// </summary>
		[XmlAttribute]
		public string PageId { get; set; }

		/// <summary>
		/// OneNote page title.
		/// </summary>
		[XmlAttribute]
		public string Name { get; set; }
	}

	#endregion
}
