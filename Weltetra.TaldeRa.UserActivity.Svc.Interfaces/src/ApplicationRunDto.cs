using System.ComponentModel.Composition;
using System.Xml.Serialization;
using System;
namespace Weltetra.TaldeRa.UserActivity.Svc.Interfaces
{
	/// <summary>
	/// Identifies one application run; nested in other DTOs rather than exported by itself.
	/// </summary>
	public class ApplicationRunDto
	{
		/// <summary>
		/// Unique process ID of the running application.
		/// </summary>
		[XmlAttribute]
		public int Pid { get; set; }

		/// <summary>
		/// Name of the running application.
		/// </summary>
		[XmlAttribute]
		public string ApplicationName { get; set; }

		/// <summary>
		/// Application run ID, generated when application gets focus.
		/// </summary>
		[XmlAttribute]
		public Guid RunId { get; set; }

		/// <summary>
		/// Handle of the application window.
		/// </summary>
		[XmlAttribute]
		public int Hwnd { get; set; }
	}
}
