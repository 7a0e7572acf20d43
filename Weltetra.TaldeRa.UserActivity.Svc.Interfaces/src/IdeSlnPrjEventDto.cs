using System.Xml.Serialization;

namespace Weltetra.TaldeRa.UserActivity.Svc.Interfaces
{
	/// <summary>
	/// A base class for all events related to project / solution input arguments - process ID, 
	/// solution name, and project name are needed.
	/// </summary>
	[XmlRoot(Namespace = ActivityDto.XmlSchemaNamespace)]
	public abstract class IdeSlnPrjEventDto
		: IdeEventDto
	{
		/// <summary>
		/// Solution name.
		/// </summary>
		[XmlAttribute]
		public string SolutionName { get; set; }
		
		/// <summary>
		/// Project name.
		/// </summary>
		[XmlAttribute]
		public string ProjectName { get; set; }
	}
}
