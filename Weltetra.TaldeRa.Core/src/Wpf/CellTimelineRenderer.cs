using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Weltetra.TaldeRa.Core.Wpf
{
	/// <summary>
	/// Implementation of timeline renderer that is used for rendering cell-based rulers.
	/// </summary>
	abstract class CellTimelineRenderer : ITimelineRenderer
	{
		/// <summary>
		/// Static brushes, pens and the typeface are shared by every renderer instance and every
		/// render pass.
		/// </summary>
		private static readonly Brush mBackground = new LinearGradientBrush(Colors.White, Colors.Silver, 90);
		private static readonly Pen mBorder = new Pen(Brushes.Transparent, 0.0);
		private static readonly Pen mCellBorder = new Pen(new SolidColorBrush(Color.FromArgb(80, 0, 0, 0)), 1);
		private static readonly Brush mFontBrush = Brushes.Black;
		private static readonly Typeface mTypeface = new Typeface("Verdana");

		/// <summary>
		/// Implementation should return time span (starting at zero) that this particular renderer expects to be optimal. If time span is zero, renderer is not rendered.
		/// </summary>
		public abstract TimeSpan ReferenceTimeSpan { get; }
		/// <summary>
		/// Implementation should return width (in pixels) the reference time span must have so the renderer will be rendered.
		/// </summary>
		public abstract double ReferenceTimeSpanMinWidth { get; }

		/// <summary>
		/// Implementation should return start DateTime for the given timeline.
		/// </summary>
		/// <param name="timeline"></param>
		/// <returns></returns>
		protected abstract DateTime GetFirstDateTime(Timeline timeline);

		/// <summary>
		/// Implementation should return next cell start DateTime for given DateTime.
		/// </summary>
		/// <param name="dateTime"></param>
		/// <returns></returns>
		protected abstract DateTime GetNextLargeDateTime(DateTime dateTime);
		/// <summary>
		/// Implementation should return next cell start DateTime for given DateTime.
		/// </summary>
		/// <param name="dateTime"></param>
		/// <returns></returns>
		protected abstract DateTime GetNextSmallDateTime(DateTime dateTime);

		/// <summary>
		/// Implementation should return label for large cell, starting at given DateTime.
		/// </summary>
		/// <param name="largeStartDateTime"></param>
		/// <returns></returns>
		protected abstract string GetLargeText(DateTime largeStartDateTime);

		/// <summary>
		/// Implementation should return label for small cell, starting at given DateTime.
		/// </summary>
		/// <param name="smallStartDateTime"></param>
		/// <returns></returns>
		protected abstract string GetSmallText(DateTime smallStartDateTime);

		/// <summary>
		/// Draws two rows: large cells in the upper half, and small cells in the lower half that
		/// subdivide each large cell. The first cell starts at GetFirstDateTime, which can be
		/// before StartTime, so it may begin at a negative X and is clipped by the control.
		/// </summary>
		public void Render(DrawingContext context, FrameworkElement target, Timeline timeline)
		{
			// render border
			context.DrawRectangle(mBackground, mBorder, new Rect(0, 0, target.ActualWidth, target.ActualHeight));

			double centerY = target.ActualHeight / 2;

			DateTime start = GetFirstDateTime(timeline);
			double startX = timeline.GetXFromDateTime(start);

			// Stops once a cell starts at or after EndTime. The next-step methods return
			// DateTime.MaxValue near the end of the range, and MaxValue is never less than
			// EndTime, so the loop ends.
			while (start < timeline.EndTime)
			{
				DateTime next = GetNextLargeDateTime(start);
				double nextX = timeline.GetXFromDateTime(next);
				// The rectangle spans from this boundary to the next one, so a boundary past
				// EndTime lies beyond ActualWidth.
				Rect cellRect = new Rect(new Point(startX, 0), new Point(nextX, centerY));

				context.DrawRectangle(Brushes.Transparent, mCellBorder, cellRect);
				DrawText(GetLargeText(start), cellRect, context);

				// now wo do un-fill ones
				DrawSmallCells(start, startX, next, centerY, timeline, context, target);

				start = next;
				// The X of each boundary is reused as the start of the next cell, so every
				// boundary is converted only once.
				startX = nextX;
			}

		}

		private void DrawSmallCells(DateTime largeStartDateTime, double largeStartX, DateTime largeEndDateTime, double centerY, Timeline timeline, DrawingContext context, FrameworkElement target)
		{
			DateTime start = largeStartDateTime;
			double startX = largeStartX;
			while (start < largeEndDateTime)
			{
				DateTime next = GetNextSmallDateTime(start);
				double nextX = timeline.GetXFromDateTime(next);
				// Small cells fill the lower half, from centerY down to the bottom of the control.
				Rect cellRect = new Rect(new Point(startX, centerY), new Point(nextX, target.ActualHeight));

				context.DrawRectangle(Brushes.Transparent, mCellBorder, cellRect);
				DrawText(GetSmallText(start), cellRect, context);

				start = next;
				startX = nextX;
			}
		}

		private void DrawText(string text, Rect rectangle, DrawingContext context)
		{
			// Labels use the current culture, 10-point Verdana.
			FormattedText formattedText = new FormattedText(text, CultureInfo.CurrentCulture, FlowDirection.LeftToRight, mTypeface, 10, mFontBrush);
			// Centres the label in the cell. A label wider than its cell overflows equally on both
			// sides.
			Point startPoint = new Point(rectangle.Left + rectangle.Width / 2 - formattedText.Width / 2, rectangle.Top + rectangle.Height / 2 - formattedText.Height / 2);
			context.DrawText(formattedText, startPoint);
		}

		protected CellTimelineRenderer()
			: base ()
		{
		}

	}
}
