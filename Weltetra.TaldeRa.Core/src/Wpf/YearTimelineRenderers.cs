/*
 * Cell ruler renderers from month-and-day up to millennium-and-century scale. Each subclass
 * supplies a reference span with a minimum pixel width, an aligned first cell start, steps for
 * large top-row and small bottom-row cells, and labels. Steps near the end of range return
 * DateTime.MaxValue instead of overflowing, which ends the base class loops because no time lies
 * beyond it. DateTime has no year 0, so alignment clamps to year 1, and the first step from year 1
 * jumps straight to the next round year.
 */
using System;
using System.Linq;

namespace Weltetra.TaldeRa.Core.Wpf
{
	/// <summary>
	/// Millennium cells split into century cells. This renderer is chosen when 100 years, counted
	/// as 365-day years, span at least 30 px.
	/// </summary>
	class MileniumCenturyTimelineRenderer : CellTimelineRenderer
	{
		public override TimeSpan ReferenceTimeSpan
		{
			get { return TimeSpan.FromDays(365 * 100); }
		}
		public override double ReferenceTimeSpanMinWidth
		{
			get { return 30; }
		}

		protected override DateTime GetFirstDateTime(Timeline timeline)
		{
			long value = timeline.StartTime.Year;
			// Rounds the start year down to a multiple of 1000: years below 1000 give 0, which the
			// next line clamps to 1.
			int start = (int)(value - (value % 1000));
			return new DateTime(Math.Max(start, 1), 1, 1);
		}
		protected override DateTime GetNextLargeDateTime(DateTime dateTime)
		{
			// From year 1 the next millennium is 1000, not 1001, so later cells stay on round
			// years.
			if (dateTime.Year == 1)
				return new DateTime(1000, 1, 1);
			// Within 1000 years of year 9999 the cell ends at DateTime.MaxValue, so AddYears is
			// never asked to go out of range; from 9000, 999 < 1000 gives MaxValue.
			if (DateTime.MaxValue.Year - dateTime.Year < 1000)
				return DateTime.MaxValue;
			return dateTime.AddYears(1000);
		}
		protected override DateTime GetNextSmallDateTime(DateTime dateTime)
		{
			// Century steps use the same rules: from year 1 the next start is 100, then 200, 300
			// and so on.
			if (dateTime.Year == 1)
				return new DateTime(100, 1, 1);
			if (DateTime.MaxValue.Year - dateTime.Year < 100)
				return DateTime.MaxValue;
			return dateTime.AddYears(100);
		}
		protected override string GetLargeText(DateTime largeStartDateTime)
		{
			return largeStartDateTime.Year.ToString();
		}
		protected override string GetSmallText(DateTime smallStartDateTime)
		{
			return smallStartDateTime.Year.ToString();
		}

	}

	/// <summary>
	/// Century cells split into decades. This renderer is chosen when a 10-year span reaches 30 px.
	/// </summary>
	class CenturyDecadeTimelineRenderer : CellTimelineRenderer
	{
		public override TimeSpan ReferenceTimeSpan
		{
			get { return TimeSpan.FromDays(365 * 10); }
		}
		public override double ReferenceTimeSpanMinWidth
		{
			get { return 30; }
		}

		protected override DateTime GetFirstDateTime(Timeline timeline)
		{
			long value = timeline.StartTime.Year;
			// For example, start year 1987 gives 1900, and year 42 gives 0, which is clamped to 1.
			int start = (int)(value - (value % 100));
			return new DateTime(Math.Max(start, 1), 1, 1);
		}
		protected override DateTime GetNextLargeDateTime(DateTime dateTime)
		{
			if (dateTime.Year == 1)
				return new DateTime(100, 1, 1);
			if (DateTime.MaxValue.Year - dateTime.Year < 100)
				return DateTime.MaxValue;
			return dateTime.AddYears(100);
		}
		protected override DateTime GetNextSmallDateTime(DateTime dateTime)
		{
			if (dateTime.Year == 1)
				return new DateTime(10, 1, 1);
			if (DateTime.MaxValue.Year - dateTime.Year < 10)
				return DateTime.MaxValue;
			return dateTime.AddYears(10);
		}
		protected override string GetLargeText(DateTime largeStartDateTime)
		{
			return largeStartDateTime.Year.ToString();
		}
		protected override string GetSmallText(DateTime smallStartDateTime)
		{
			return smallStartDateTime.Year.ToString();
		}

	}

	/// <summary>
	/// Decade cells split into single years. This renderer is chosen when a 365-day year reaches 30
	/// px.
	/// </summary>
	class DecadeYearTimelineRenderer : CellTimelineRenderer
	{
		public override TimeSpan ReferenceTimeSpan
		{
			get { return TimeSpan.FromDays(365); }
		}
		public override double ReferenceTimeSpanMinWidth
		{
			get { return 30; }
		}

		protected override DateTime GetFirstDateTime(Timeline timeline)
		{
			long value = timeline.StartTime.Year;
			int start = (int)(value - (value % 10));
			return new DateTime(Math.Max(start, 1), 1, 1);
		}
		protected override DateTime GetNextLargeDateTime(DateTime dateTime)
		{
			if (dateTime.Year == 1)
				return new DateTime(10, 1, 1);
			if (DateTime.MaxValue.Year - dateTime.Year < 10)
				return DateTime.MaxValue;
			return dateTime.AddYears(10);
		}
		protected override DateTime GetNextSmallDateTime(DateTime dateTime)
		{
			// Only year 9999 has no next year, so that step ends at MaxValue.
			if (DateTime.MaxValue.Year == dateTime.Year)
				return DateTime.MaxValue;
			return dateTime.AddYears(1);
		}
		protected override string GetLargeText(DateTime largeStartDateTime)
		{
			return largeStartDateTime.Year.ToString();
		}
		protected override string GetSmallText(DateTime smallStartDateTime)
		{
			return smallStartDateTime.Year.ToString();
		}

	}

	/// <summary>
	/// Year cells split into three-month quarters. This renderer is chosen when 120 days reach 30
	/// px.
	/// </summary>
	class YearQuarterTimelineRenderer : CellTimelineRenderer
	{
		public override TimeSpan ReferenceTimeSpan
		{
			get { return TimeSpan.FromDays(30 * 4); }
		}
		public override double ReferenceTimeSpanMinWidth
		{
			get { return 30; }
		}

		protected override DateTime GetFirstDateTime(Timeline timeline)
		{
			return new DateTime(timeline.StartTime.Year, 1, 1);
		}
		protected override DateTime GetNextLargeDateTime(DateTime dateTime)
		{
			if (DateTime.MaxValue.Year == dateTime.Year)
				return DateTime.MaxValue;
			return dateTime.AddYears(1);
		}
		protected override DateTime GetNextSmallDateTime(DateTime dateTime)
		{
			// Within three months of MaxValue, the step ends at MaxValue instead of overflowing.
			if (dateTime > DateTime.MaxValue.AddMonths(-3))
				return DateTime.MaxValue;
			return dateTime.AddMonths(3);
		}
		protected override string GetLargeText(DateTime largeStartDateTime)
		{
			return largeStartDateTime.Year.ToString();
		}
		protected override string GetSmallText(DateTime smallStartDateTime)
		{
			// Cells start in months 1, 4, 7 and 10, which integer division maps to Q1 through Q4;
			// for July, 7 / 3 + 1 = 3.
			return string.Format("Q{0}", (smallStartDateTime.Month / 3) + 1);
		}

	}

	/// <summary>
	/// Quarter cells split into months. This renderer is chosen when 30 days reach 75 px.
	/// </summary>
	class QuarterMonthTimelineRenderer : CellTimelineRenderer
	{
		public override TimeSpan ReferenceTimeSpan
		{
			get { return TimeSpan.FromDays(30); }
		}
		public override double ReferenceTimeSpanMinWidth
		{
			get { return 30 * 2.5; }
		}

		protected override DateTime GetFirstDateTime(Timeline timeline)
		{
			// Aligns to the quarter's first month: May (base0 4) gives 4 - 1 + 1 = 4, which is
			// April.
			int base0Month = timeline.StartTime.Month - 1;
			int startMonth = base0Month - (base0Month % 3) + 1;
			return new DateTime(timeline.StartTime.Year, startMonth, 1);
		}
		protected override DateTime GetNextLargeDateTime(DateTime dateTime)
		{
			if (dateTime > DateTime.MaxValue.AddMonths(-3))
				return DateTime.MaxValue;
			return dateTime.AddMonths(3);
		}
		protected override DateTime GetNextSmallDateTime(DateTime dateTime)
		{
			if (dateTime > DateTime.MaxValue.AddMonths(-1))
				return DateTime.MaxValue;
			return dateTime.AddMonths(1);
		}
		protected override string GetLargeText(DateTime largeStartDateTime)
		{
			// Starts are always in months 1, 4, 7 or 10, so this yields quarters 1 to 4.
			int quarter = (largeStartDateTime.Month / 3) + 1;
			return string.Format("{0} Q{1}", largeStartDateTime.Year, quarter);
		}
		protected override string GetSmallText(DateTime smallStartDateTime)
		{
			// MonthNames is zero-based, hence Month - 1; the names follow the current culture.
			return System.Globalization.DateTimeFormatInfo.CurrentInfo.MonthNames[smallStartDateTime.Month - 1];
		}

	}

	/// <summary>
	/// Month cells split into days. This renderer is chosen when one day spans at least 12 px.
	/// </summary>
	class MonthDayTimelineRenderer : CellTimelineRenderer
	{
		public override TimeSpan ReferenceTimeSpan
		{
			get { return TimeSpan.FromDays(1); }
		}
		public override double ReferenceTimeSpanMinWidth
		{
			get { return 12; }
		}

		protected override DateTime GetFirstDateTime(Timeline timeline)
		{
			// Aligns to the first day of StartTime's month.
			return new DateTime(timeline.StartTime.Year, timeline.StartTime.Month, 1);
		}
		protected override DateTime GetNextLargeDateTime(DateTime dateTime)
		{
			if (dateTime > DateTime.MaxValue.AddMonths(-1))
				return DateTime.MaxValue;
			return dateTime.AddMonths(1);
		}
		protected override DateTime GetNextSmallDateTime(DateTime dateTime)
		{
			if (dateTime > DateTime.MaxValue.AddDays(-1))
				return DateTime.MaxValue;
			return dateTime.AddDays(1);
		}
		protected override string GetLargeText(DateTime largeStartDateTime)
		{
			// The month label uses the current culture's year-month pattern.
			return largeStartDateTime.ToString(System.Globalization.DateTimeFormatInfo.CurrentInfo.YearMonthPattern);
		}
		protected override string GetSmallText(DateTime smallStartDateTime)
		{
			return smallStartDateTime.Day.ToString();
		}

	}
}
