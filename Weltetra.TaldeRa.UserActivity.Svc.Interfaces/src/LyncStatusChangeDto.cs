using System.ComponentModel.Composition;
using System.Xml.Serialization;

namespace Weltetra.TaldeRa.UserActivity.Svc.Interfaces
{
	/// <summary>
	/// DTO representing a status change in Lync.
	/// </summary>
	[Export(typeof(EventDto))]
	[XmlRoot(Namespace = ActivityDto.XmlSchemaNamespace)]
	public class LyncStatusChangeDto
		: EventDto
	{
		/// <summary>
		/// Serialized as an attribute using the enum member name.
		/// </summary>
		[XmlAttribute]
		public LyncStatusTypeEnum Status { get; set; }
	}
}
