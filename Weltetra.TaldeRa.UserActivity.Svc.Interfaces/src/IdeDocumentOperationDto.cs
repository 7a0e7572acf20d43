using System.ComponentModel.Composition;
using System.Xml.Serialization;

namespace Weltetra.TaldeRa.UserActivity.Svc.Interfaces
{
	/// <summary>
	/// DTO of a document operation event happening in the IDE.
	/// </summary>
	[Export(typeof(EventDto))]
	[XmlRoot(Namespace = ActivityDto.XmlSchemaNamespace)]
	public class IdeDocumentOperationDto
		: IdeSlnPrjEventDto
	{
		/// <summary>
		/// Document name.
		/// </summary>
		[XmlAttribute]
		public string DocumentName { get; set; }

		/// <summary>
		/// Type of the operation performed on the document - switch, open, create, ...
		/// </summary>
		[XmlAttribute]
		public IdeDocumentOperationTypeEnum OperationType { get; set; }

	}
}
