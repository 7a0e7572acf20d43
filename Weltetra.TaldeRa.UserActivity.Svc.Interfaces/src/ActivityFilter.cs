using System;

namespace Weltetra.TaldeRa.UserActivity.Svc.Interfaces
{
	/// <summary>
	/// Filter for getting activities based on their star / end time, user, and workstation.
	/// </summary>
	public class ActivityFilter
	{
		/// <summary>
		/// From time for activity start time.
		/// </summary>
		public DateTime? StartTimeFrom { get; set; }

		/// <summary>
		/// To time for activity start time.
		/// </summary>
		public DateTime? StartTimeTo { get; set; }

		/// <summary>
		/// From time for activity end time.
		/// </summary>
		public DateTime? EndTimeFrom { get; set; }

		/// <summary>
		/// To time for activity end time.
		/// </summary>
		public DateTime? EndTimeTo { get; set; }

		/// <summary>
		/// Workstation to match; compared with ActivityDto.Workstation.
		/// </summary>
		public string Workstation { get; set; }

		/// <summary>
		/// User to match; compared with ActivityDto.User.
		/// </summary>
		public string User { get; set; }

		/// <summary>
		/// Zero-based offset of the first activity to return when paging.
		/// </summary>
		public int PageStartIndex { get; set; }

		/// <summary>
		/// Maximum number of activities per page; null sets no page size.
		/// </summary>
		public int? PageSize { get; set; }


	}
}
