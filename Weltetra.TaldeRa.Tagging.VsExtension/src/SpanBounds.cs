/*
 * Measures where a text span sits in an editor view, using the formatted view lines that intersect
 * it. Extent values are in the view's own layout units. Render values are relative to the viewport
 * top and scaled by zoom. When no visible line intersects the span, both flags stay false and
 * every number stays 0.
 */
using System;
using System.Collections.ObjectModel;
using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.Text.Editor;
using Microsoft.VisualStudio.Text.Formatting;

namespace Weltetra.TaldeRa.Tagging.VsExtension
{
    public class SpanBounds
    {
        public bool IsInViewport { get; private set; }
        public double RenderTopInViewport { get; private set; }
        public double RenderBottomInViewport { get; private set; }

        public bool IsFirstLineInViewport { get; private set; }
        public double TopInExtent { get; private set; }
        public double FirstVisibleLineRightInExtent { get; private set; }
        public double FirstVisibleLineHeight { get; private set; }
        public double FirstVisibleLineRenderHeight { get; private set; }

        public SpanBounds(Span span, IWpfTextView textView)
        {
            if (textView == null)
            {
                throw new ArgumentNullException("textView");
            }
            Collection<ITextViewLine> lines = textView.TextViewLines.GetTextViewLinesIntersectingSpan(
                new SnapshotSpan(textView.TextSnapshot, span));
            RemoveFirstAndLastIfHidden(lines);

            if (lines.Count > 0)
            {
                // ZoomLevel is a percentage, so 150 becomes 1.5. A line at top 300 with the
                // viewport top at 200 then gives RenderTopInViewport 150.
                double scale = textView.ZoomLevel / 100;
                this.RenderTopInViewport = (lines[0].Top - textView.ViewportTop) * scale;
                this.RenderBottomInViewport = (lines[lines.Count - 1].Bottom - textView.ViewportTop) * scale;
                this.TopInExtent = lines[0].Top;
                this.FirstVisibleLineRightInExtent = lines[0].Right;
                this.FirstVisibleLineHeight = lines[0].Height;
                this.FirstVisibleLineRenderHeight = FirstVisibleLineHeight * scale;
                this.IsInViewport = true;
                // True only when the first visible line starts at or before the span's start. If
                // the start is scrolled above the viewport, the first intersecting line begins
                // after it.
                this.IsFirstLineInViewport = lines[0].Start <= span.Start;
            }
        }

        /// <summary>
        /// Only the two ends are checked, once each. Hidden lines in between remain, and a
        /// collection of one or two hidden lines can end up empty.
        /// </summary>
        private void RemoveFirstAndLastIfHidden(Collection<ITextViewLine> lines)
        {
            if (lines.Count > 0 && lines[0].VisibilityState == VisibilityState.Hidden)
            {   //a hidden first line gives no usable dimensions
                lines.RemoveAt(0);
            }
            if (lines.Count > 0 && lines[lines.Count - 1].VisibilityState == VisibilityState.Hidden)
            {   //a hidden last line gives no usable dimensions
                lines.RemoveAt(lines.Count - 1);
            }
        }
    }
}
