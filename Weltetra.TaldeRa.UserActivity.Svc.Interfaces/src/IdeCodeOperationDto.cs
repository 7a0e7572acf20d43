using System.ComponentModel.Composition;
using System.Xml.Serialization;

namespace Weltetra.TaldeRa.UserActivity.Svc.Interfaces
{
	/// <summary>
	/// DTO representing a code operation event of IDE.
	/// </summary>
	[Export(typeof(EventDto))]
	[XmlRoot(Namespace = ActivityDto.XmlSchemaNamespace)]
	public class IdeCodeOperationDto
		: IdeSlnPrjEventDto
	{
		/// <summary>
		/// Code inserted, or copied from the web.
		/// </summary>
		[XmlAttribute]
		public string Code { get; set; }

		/// <summary>
		/// Starting row index.
		/// </summary>
		[XmlAttribute]
		public int StartRowIndex { get; set; }

		/// <summary>
		/// End row index.
		/// </summary>
		[XmlAttribute]
		public int EndRowIndex { get; set; }

		/// <summary>
		/// Code operation type.
		/// </summary>
		[XmlAttribute]
		public IdeCodeOperationTypeEnum OperationType { get; set; }


	}
}
