/*
 * Draws a timeline onto a target element's drawing context, with a reference time span and its
 * minimum width.
 */
using System;
using System.Windows;
using System.Windows.Media;

namespace Weltetra.TaldeRa.Core.Wpf
{
	internal interface ITimelineRenderer
	{
		TimeSpan ReferenceTimeSpan { get; }
		double ReferenceTimeSpanMinWidth { get; }

		void Render(DrawingContext context, FrameworkElement target, Timeline timeline);
	}
}
