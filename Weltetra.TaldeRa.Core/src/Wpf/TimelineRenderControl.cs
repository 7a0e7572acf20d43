/*
 * Control that paints the timeline ruler. On each render it picks the first renderer whose
 * reference span is wide enough at the current scale and hands drawing to it. Timeline must be
 * assigned from outside, and nothing is drawn until it is.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;

namespace Weltetra.TaldeRa.Core.Wpf
{
	/// <summary>
	/// Control that renders timeline with proper renderer.
	/// </summary>
	class TimelineRenderControl : UserControl
	{
		ITimelineRenderer[] mRenderers;
		public Timeline Timeline { get; set; }

		public TimelineRenderControl()
			: base()
		{
			// Renderers start at an aligned time before StartTime and draw partial cells past both
			// edges, so clipping keeps those cells inside the control.
			ClipToBounds = true;

			Loaded += new RoutedEventHandler(TimelineRenderControl_Loaded);
			// Order matters: the renderers run from finest to coarsest, so the first one that fits
			// gives the most detailed ruler possible.
			mRenderers = new ITimelineRenderer[] 
			{ 
				new HourMinute10TimelineRenderer(),
				new DayHour1TimelineRenderer(),
				new DayHour3TimelineRenderer(),
				new DayHour6TimelineRenderer(),
				new MonthDayTimelineRenderer(),
				new QuarterMonthTimelineRenderer(),
				new YearQuarterTimelineRenderer(),
				new DecadeYearTimelineRenderer(),
				new CenturyDecadeTimelineRenderer(),
				new MileniumCenturyTimelineRenderer()
			};
		}

		protected override void OnRender(DrawingContext context)
		{
			if (Timeline != null)
				GetCurrentRenderer().Render(context, this, Timeline);
		}

		private ITimelineRenderer GetCurrentRenderer()
		{
			foreach (ITimelineRenderer renderer in mRenderers)
			{
				// For example, MonthDay fits only when one day spans at least 12 px at the current
				// scale.
				if (Timeline.GetWidthFromTimeSpan(renderer.ReferenceTimeSpan) >= renderer.ReferenceTimeSpanMinWidth)
					return renderer;
			}

			// If no renderer fits, the coarsest one is used.
			return mRenderers[mRenderers.Length - 1];
		}

		private void TimelineRenderControl_Loaded(object sender, RoutedEventArgs e)
		{
			InvalidateVisual();
		}

	}
}
