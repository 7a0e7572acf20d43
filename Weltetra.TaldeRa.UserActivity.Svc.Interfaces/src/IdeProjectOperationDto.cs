using System.ComponentModel.Composition;
using System.Xml.Serialization;

namespace Weltetra.TaldeRa.UserActivity.Svc.Interfaces
{
	/// <summary>
	/// DTO of a project operation event happening in the IDE.
	/// </summary>
	[Export(typeof(EventDto))]
	[XmlRoot(Namespace = ActivityDto.XmlSchemaNamespace)]
	public class IdeProjectOperationDto
		: IdeSlnPrjEventDto
	{
		/// <summary>
		/// Type of the operation performed on the project - build, build solution, clean, ...
		/// .
		/// </summary>
		[XmlAttribute]
		public IdeProjectOperationTypeEnum OperationType { get; set; }

	}
}
