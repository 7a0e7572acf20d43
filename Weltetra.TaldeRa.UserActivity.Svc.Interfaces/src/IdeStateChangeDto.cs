using System.ComponentModel.Composition;
using System.Xml.Serialization;

namespace Weltetra.TaldeRa.UserActivity.Svc.Interfaces
{
	/// <summary>
	/// DTO representing a state change event of IDE.
	/// </summary>
	[Export(typeof(EventDto))]
	[XmlRoot(Namespace = ActivityDto.XmlSchemaNamespace)]
	public class IdeStateChangeDto
		: IdeSlnPrjEventDto
	{
		/// <summary>
		/// Identifier of the state - Breakpoint hit, Debug started, ...
		/// </summary>
		public IdeStateTypeEnum StateType { get; set; }
	}
}
