using System;

namespace Weltetra.TaldeRa.Core.Wpf
{
	/// <summary>
	/// Hours split into 10-minute cells; the finest scale of the timeline.
	/// </summary>
	class HourMinute10TimelineRenderer : CellTimelineRenderer
	{
		public override TimeSpan ReferenceTimeSpan
		{
			get { return TimeSpan.FromMinutes(10); }
		}
		public override double ReferenceTimeSpanMinWidth
		{
			get { return 20; }
		}

		protected override DateTime GetFirstDateTime(Timeline timeline)
		{
			// Rounds down to the whole hour.
			DateTime start = timeline.StartTime;
			return new DateTime(start.Year, start.Month, start.Day, start.Hour, 0, 0);
		}
		protected override DateTime GetNextLargeDateTime(DateTime dateTime)
		{
			if (dateTime > DateTime.MaxValue.AddHours(-1))
				return DateTime.MaxValue;
			return dateTime.AddHours(1);
		}
		protected override DateTime GetNextSmallDateTime(DateTime dateTime)
		{
			if (dateTime > DateTime.MaxValue.AddMinutes(-10))
				return DateTime.MaxValue;
			return dateTime.AddMinutes(10);
		}
		protected override string GetLargeText(DateTime largeStartDateTime)
		{
			// Short date and short time of the current culture.
			return largeStartDateTime.ToString("g");
		}
		protected override string GetSmallText(DateTime smallStartDateTime)
		{
			return smallStartDateTime.Minute.ToString("00");
		}

	}

	/// <summary>
	/// Base of the day scales: days split into cells of HourStep hours.
	/// </summary>
	abstract class DayHourTimelineRenderer : CellTimelineRenderer
	{
		protected abstract int HourStep { get; }

		public override TimeSpan ReferenceTimeSpan
		{
			get { return TimeSpan.FromHours(HourStep); }
		}
		public override double ReferenceTimeSpanMinWidth
		{
			get { return 20; }
		}

		protected override DateTime GetFirstDateTime(Timeline timeline)
		{
			return timeline.StartTime.Date;
		}
		protected override DateTime GetNextLargeDateTime(DateTime dateTime)
		{
			if (dateTime > DateTime.MaxValue.AddDays(-1))
				return DateTime.MaxValue;
			return dateTime.AddDays(1);
		}
		protected override DateTime GetNextSmallDateTime(DateTime dateTime)
		{
			if (dateTime > DateTime.MaxValue.AddHours(-HourStep))
				return DateTime.MaxValue;
			return dateTime.AddHours(HourStep);
		}
		protected override string GetLargeText(DateTime largeStartDateTime)
		{
			// The label uses the current culture's short date pattern.
			return largeStartDateTime.ToString(System.Globalization.DateTimeFormatInfo.CurrentInfo.ShortDatePattern);
		}
		protected override string GetSmallText(DateTime smallStartDateTime)
		{
			return smallStartDateTime.Hour.ToString();
		}

	}

	class DayHour1TimelineRenderer : DayHourTimelineRenderer
	{
		protected override int HourStep
		{
			get { return 1; }
		}
	}

	class DayHour3TimelineRenderer : DayHourTimelineRenderer
	{
		protected override int HourStep
		{
			get { return 3; }
		}
	}

	class DayHour6TimelineRenderer : DayHourTimelineRenderer
	{
		protected override int HourStep
		{
			get { return 6; }
		}
	}
}
