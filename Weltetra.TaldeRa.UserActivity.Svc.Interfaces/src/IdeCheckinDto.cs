using System.ComponentModel.Composition;
using System.Xml.Serialization;

namespace Weltetra.TaldeRa.UserActivity.Svc.Interfaces
{
	/// <summary>
	/// DTO representing checkin event in IDE.
	/// </summary>
	[Export(typeof(EventDto))]
	[XmlRoot(Namespace = ActivityDto.XmlSchemaNamespace)]
	public class IdeCheckinDto
		: IdeEventDto
	{
		/// <summary>
		/// ID of item checked-in in the RCS.
		/// </summary>
		[XmlAttribute]
		public string IdInRcs { get; set; }

		/// <summary>
		/// Server of the RCS where the item was checked in.
		/// </summary>
		[XmlAttribute]
		public string RcsServer { get; set; }

	}
}
