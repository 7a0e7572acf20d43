using System.ComponentModel.Composition;
using System.Xml.Serialization;


namespace Weltetra.TaldeRa.UserActivity.Svc.Interfaces
{
	/// <summary>
	/// DTO describing a navigation event in Internet Explorer.
	/// </summary>
	[Export(typeof(EventDto))]
	[XmlRoot(Namespace = ActivityDto.XmlSchemaNamespace)]
	public class WebNavigateDto
		: WebEventDto
	{
		/// <summary>
		/// Web navigation type.
		/// </summary>
		[XmlAttribute]
		public WebNavigationTypeEnum NavigationType { get; set; }
	}
}
