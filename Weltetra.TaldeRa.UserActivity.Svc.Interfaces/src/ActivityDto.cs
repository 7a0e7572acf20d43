using System;

using System.Xml.Serialization;
using System.ServiceModel;
using Weltetra.TaldeRa.Core;

namespace Weltetra.TaldeRa.UserActivity.Svc.Interfaces
{
	/// <summary>
	/// Root DTO object encapsulating data captured in one dataset for one user on one workstation.
	/// </summary>
	[XmlRoot("Activity")]
	public class ActivityDto
	{
		/// <summary>
		/// XML namespace of the activity contracts.
		/// </summary>
		internal const string XmlSchemaNamespace = "http://www.weltetra.com/TaldeRa/IActivitySvc";

		/// <summary>
		/// Collection of events in single activity.
		/// </summary>
		private XmlSerializableInterfaceCollection<EventDto> mEvents;

		/// <summary>
		/// Collection of states in in single activity.
		/// </summary>
		private XmlSerializableInterfaceCollection<StateDto> mStates;

		/// <summary>
		/// GUID of the activity. By default not initialized, but assigned on first read.
		/// </summary>
		private Guid mActivityId;

		/// <summary>
		/// Start of the activity.
		/// </summary>
		[XmlAttribute]
		public DateTime StartTime { get; set; }

		/// <summary>
		/// End of the activity.
		/// </summary>
		[XmlAttribute]
		public DateTime EndTime { get; set; }

		/// <summary>
		/// Workstation where the activity was recorded.
		/// </summary>
		[XmlAttribute]
		public string Workstation { get; set; }

		/// <summary>
		/// User whose activity it is.
		/// </summary>
		[XmlAttribute]
		public string User { get; set; }

		/// <summary>
		/// GUID of the activity. 
		/// </summary>
		[XmlAttribute]
		public Guid ActivityId
		{
			// First read of an unset id assigns a new Guid, so serialized XML always carries a
			// non-empty id.
			get 
			{
				if (mActivityId == Guid.Empty)
				{
					// Setting Guid.Empty does not clear the id; the next read creates a fresh one.
					mActivityId = Guid.NewGuid();
				}
				return mActivityId; 
			}
			set { mActivityId = value; }
		}

		/// <summary>
		/// Collection of events in single activity.
		/// </summary>
		public XmlSerializableInterfaceCollection<EventDto> Events 
		{ 
			// Created on first access, so Events is never null.
			get { if (mEvents == null) mEvents = new XmlSerializableInterfaceCollection<EventDto>(); return mEvents; }
			// Null is refused, which keeps the getter's rule.
			set { if (value == null) throw new ArgumentNullException("Events"); mEvents = value; }
		}

		/// <summary>
		/// Collection of states in in single activity.
		/// </summary>
		public XmlSerializableInterfaceCollection<StateDto> States
		{
			// Created on first access, so States is never null.
			get { if (mStates == null) mStates = new XmlSerializableInterfaceCollection<StateDto>(); return mStates; }
			set { if (value == null) throw new ArgumentNullException("States"); mStates = value; }
		}

	}
}
