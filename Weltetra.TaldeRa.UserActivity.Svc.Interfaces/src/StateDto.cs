using System.Xml.Serialization;

namespace Weltetra.TaldeRa.UserActivity.Svc.Interfaces
{
	/// <summary>
	/// A base class for all states.
	/// </summary>
	[XmlRoot(Namespace = ActivityDto.XmlSchemaNamespace)]
	public abstract class StateDto
	{
	}
}
