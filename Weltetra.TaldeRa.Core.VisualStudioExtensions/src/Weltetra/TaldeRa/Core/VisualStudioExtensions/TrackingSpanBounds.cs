/*
 * Tracks where a span of text is drawn in a WPF text view, relative to the top of the viewport,
 * and reports changes through PropertyChanged. The constructor computes the bounds once and then
 * subscribes to the view's LayoutChanged event, which recomputes them after each layout.
 * EnsureBoundsUpdated forces the same recompute on demand. Bounds come from the formatted lines
 * that meet the span in the current snapshot, with a hidden first or last line dropped, and are
 * scaled by the zoom level. Dispose detaches the layout handler.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.ComponentModel;
using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.Text.Editor;
using Microsoft.VisualStudio.Text.Formatting;

namespace Weltetra.TaldeRa.Core.VisualStudioExtensions
{
    public class TrackingSpanBounds : INotifyPropertyChanged, IDisposable
    {
        private double mRenderTopInViewport;
        private double mRenderBottomInViewport;
        private double mRenderHeight;
        private bool mIsInViewport;
        private bool mIsDisposed;

        public event PropertyChangedEventHandler PropertyChanged;


        public ITrackingSpan TrackingSpan { get; private set; }
        public IWpfTextView TextView { get; private set; }

        public double RenderTopInViewport
        {
            get { return mRenderTopInViewport; }
            private set
            {
                // A notification is raised only when the value actually differs, so a layout pass
                // that leaves the span in place sends nothing.
                if (value != mRenderTopInViewport)
                {
                    mRenderTopInViewport = value;
                    EventHelper.RaisePropertyChanged(this, PropertyChanged, "RenderTopInViewport");
                }
            }
        }

        public double RenderBottomInViewport
        {
            get { return mRenderBottomInViewport; }
            private set
            {
                if (value != mRenderBottomInViewport)
                {
                    mRenderBottomInViewport = value;
                    EventHelper.RaisePropertyChanged(this, PropertyChanged, "RenderBottomInViewport");
                }
            }
        }

        public bool IsInViewport
        {
            get { return mIsInViewport; }
            private set
            {
                if (value != mIsInViewport)
                {
                    mIsInViewport = value;
                    EventHelper.RaisePropertyChanged(this, PropertyChanged, "IsInViewport");
                }
            }
        }

        public double RenderHeight
        {
            get { return mRenderHeight; }
            private set
            {
                if (value != mRenderHeight)
                {
                    mRenderHeight = value;
                    EventHelper.RaisePropertyChanged(this, PropertyChanged, "RenderHeight");
                }
            }
        }

        public TrackingSpanBounds(ITrackingSpan trackingSpan, IWpfTextView textView)
        {
            TrackingSpan = trackingSpan;
            TextView = textView;

            // Computing before subscribing means the properties already hold real values when the
            // constructor returns.
            UpdateBounds();

            TextView.LayoutChanged += textView_LayoutChanged;
        }

        /// <summary>
        /// Recomputes synchronously, and PropertyChanged fires from inside this call for any
        /// property that changed.
        /// </summary>
        public void EnsureBoundsUpdated()
        {
            UpdateBounds();
        }

        private void textView_LayoutChanged(object sender, TextViewLayoutChangedEventArgs e)
        {
            UpdateBounds();
        }

        private void UpdateBounds()
        {
            // The tracking span is mapped onto the view's current snapshot, so it follows edits
            // made since it was created. Only lines the view has currently formatted are returned,
            // so text far off-screen adds nothing.
            var lines = TextView.TextViewLines.GetTextViewLinesIntersectingSpan(
                new SnapshotSpan(TextView.TextSnapshot, TrackingSpan.GetSpan(TextView.TextSnapshot)));

            RemoveFirstAndLastIfHidden(lines);

            // With no lines left, top and height are zero, and the bottom below works out to 0 +
            // max(0, -1) = 0.
            if (lines.Count == 0)
            {
                RenderTopInViewport = 0;
                RenderHeight = 0;
                IsInViewport = false;
            }
            else
            {
                // ZoomLevel is a percentage, so 150 gives 1.5. The top is measured from the first
                // visible line, so a partly scrolled-off first line gives a negative value.
                double zoomFactor = TextView.ZoomLevel / 100.0;

                // Render Top
                RenderTopInViewport = (lines[0].Top - TextView.TextViewLines.FirstVisibleLine.Top) * zoomFactor;

                // Render Height
                RenderHeight = lines.Sum(line => line.Height) * zoomFactor;

                IsInViewport = true;
            }

            // For example, a top of 30 and a height of 45 give a bottom of 74, the last pixel row
            // inside the span. Any height of 1 or less puts the bottom at the top.
            RenderBottomInViewport = RenderTopInViewport + Math.Max(0, RenderHeight - 1);
        }

        private void RemoveFirstAndLastIfHidden(Collection<ITextViewLine> lines)
        {
            // Only the two ends are checked, so hidden lines in between stay and their heights are
            // counted.
            if (lines.Count != 0 && lines[0].VisibilityState == VisibilityState.Hidden)
            {
                lines.RemoveAt(0);
            }

            if (lines.Count != 0 && lines[lines.Count - 1].VisibilityState == VisibilityState.Hidden)
            {
                lines.RemoveAt(lines.Count - 1);
            }
        }


        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool isDisposing)
        {
            // Repeat calls do nothing. The handler is removed only when isDisposing is true.
            if (!mIsDisposed)
            {
                if (isDisposing)
                {
                    TextView.LayoutChanged -= textView_LayoutChanged;
                }

                mIsDisposed = true;
            }
        }
    }
}
