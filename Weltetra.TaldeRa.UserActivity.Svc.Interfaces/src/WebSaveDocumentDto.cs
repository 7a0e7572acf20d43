using System.ComponentModel.Composition;
using System.Xml.Serialization;


namespace Weltetra.TaldeRa.UserActivity.Svc.Interfaces
{
	/// <summary>
	/// DTO describing a document save event in Internet Explorer.
	/// </summary>
	[Export(typeof(EventDto))]
	[XmlRoot(Namespace = ActivityDto.XmlSchemaNamespace)]
	public class WebSaveDocumentDto
		: WebEventDto
	{
		/// <summary>
		/// Document name.
		/// </summary>
		[XmlAttribute]
		public string Name { get; set; }
	}
}
