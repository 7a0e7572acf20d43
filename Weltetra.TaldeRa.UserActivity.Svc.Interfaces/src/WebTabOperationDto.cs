using System.ComponentModel.Composition;
using System.Xml.Serialization;


namespace Weltetra.TaldeRa.UserActivity.Svc.Interfaces
{
	/// <summary>
	/// DTO describing a web tab operation in Internet Explorer.
	/// </summary>
	[Export(typeof(EventDto))]
	[XmlRoot(Namespace = ActivityDto.XmlSchemaNamespace)]
	public class WebTabOperationDto
		: WebEventDto
	{
		/// <summary>
		/// Web tab operation type.
		/// </summary>
		[XmlAttribute]
		public WebTabOperationTypeEnum Operation { get; set; }
	}
}
