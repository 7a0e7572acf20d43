using System;
using Weltetra.TaldeRa.UserActivity.Svc.Interfaces;

namespace Weltetra.TaldeRa.UserActivity.App
{
	/// <summary>
	/// A light row for listing. The activity XML is loaded only on request.
	/// </summary>
	public class ActivityOverview
	{
		// Members ------------------------------------------------
		string mXmlData;
		// Properties ---------------------------------------------
		public Guid ActivityId { get; private set; }
		/// <summary>
		/// GetActivitiesInCache supplies these times in local time.
		/// </summary>
		public DateTime StartTime { get; private set; }
		public DateTime EndTime { get; private set; }
		public string XmlData { get { return mXmlData; } }

		// Public Methods -----------------------------------------
		public void LoadXmlData()
		{
			// This loads once and reuses the result later. It throws KeyNotFoundException if the
			// activity was deleted after listing.
			if (mXmlData == null)
			{
				mXmlData = ActivityCache.Instance.GetActivityXmlInCache(ActivityId);
			}
		}

		#region c-tor + Public Methods
		// public Constructors ------------------------------------
		public ActivityOverview(Guid activityId, DateTime startTime, DateTime endTime)
		{
			ActivityId = activityId;
			StartTime = startTime;
			EndTime = endTime;
		}

		// Public Methods -----------------------------------------
		public override string ToString()
		{
			return string.Format("{0}-{1} ({2})", StartTime, EndTime, ActivityId);
		}
		#endregion
	}
}
