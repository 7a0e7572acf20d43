using System.ComponentModel.Composition;
using System.Xml.Serialization;


namespace Weltetra.TaldeRa.UserActivity.Svc.Interfaces
{
	/// <summary>
	/// DTO describing a web bookmark event in Internet Explorer.
	/// </summary>
	[Export(typeof(EventDto))]
	[XmlRoot(Namespace = ActivityDto.XmlSchemaNamespace)]
	public class WebBookmarkDto
		: WebEventDto
	{
		/// <summary>
		/// Bookmark name.
		/// </summary>
		[XmlAttribute]
		public string Name { get; set; }
	}
}
