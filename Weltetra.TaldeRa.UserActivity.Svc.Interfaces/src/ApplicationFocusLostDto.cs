using System.ComponentModel.Composition;
using System.Xml.Serialization;

namespace Weltetra.TaldeRa.UserActivity.Svc.Interfaces
{
	/// <summary>
	/// DTO representing the event of application losing focus.
	/// </summary>
	[Export(typeof(EventDto))]
	[XmlRoot(Namespace = ActivityDto.XmlSchemaNamespace)]
	public class ApplicationFocusLostDto
		: EventDto
	{
		/// <summary>
		/// New application that received focus.
		/// </summary>
		public ApplicationRunDto NewApplication { get; set; }

	}
}
