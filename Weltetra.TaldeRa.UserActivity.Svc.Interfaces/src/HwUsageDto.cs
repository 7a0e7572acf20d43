using Weltetra.TaldeRa.UserActivity.Svc.Interfaces;
using System.ComponentModel.Composition;
using System.Xml.Serialization;


namespace Weltetra.TaldeRa.UserActivity.Svc.Interfaces
{
	/// <summary>
	/// DTO representing a state of hardware usage.
	/// </summary>
	[Export(typeof(StateDto))]
	[XmlRoot(Namespace = ActivityDto.XmlSchemaNamespace)]
	public class HwUsageDto
		: StateDto
	{
		/// <summary>
		/// Avg CPU utilization based on data collected in the recording session.
		/// </summary>
		[XmlAttribute]
		public byte AvgCpuUsage { get; set; }

		/// <summary>
		/// Peak CPU utilization based on data collected in the recording session.
		/// </summary>
		[XmlAttribute]
		public byte PeakCpuUsage { get; set; }

		/// <summary>
		/// Avg memory utilization based on data collected in the recording session.
		/// </summary>
		[XmlAttribute]
		public byte AvgMemUsage { get; set; }

		/// <summary>
		/// Peak memory utilization based on data collected in the recording session.
		/// </summary>
		[XmlAttribute]
		public byte PeakMemUsage { get; set; }
	}
}
