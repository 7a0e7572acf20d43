using System.Xml.Serialization;

namespace Weltetra.TaldeRa.UserActivity.Svc.Interfaces
{
	/// <summary>
	/// Per-application entry of RunningApplicationsListDto; the run data is nested here because it
	/// is not an EventDto.
	/// </summary>
	public class ApplicationStateDto
	{
		/// <summary>
		/// Wrapper for an application run, which is not an event.
		/// </summary>
		public ApplicationRunDto ApplicationRun { get; set; }

		/// <summary>
		/// Written as an XML attribute.
		/// </summary>
		[XmlAttribute]
		public bool IsResponding { get; set; }

		/// <summary>
		/// Written as an XML attribute by member name.
		/// </summary>
		[XmlAttribute]
		public WindowStateTypeEnum WindowState { get; set; }
	}
}
