/*
 * A WPF panel that stacks each tag's container in the margin beside the line where its span
 * starts. Each child's DataContext must be a ServerTag. Only children whose span starts in the
 * viewport are measured and shown. They are then placed in order of on-screen top, each pushed
 * down as needed so none overlap. While loaded, the panel listens to the text view's LayoutChanged
 * and re-measures on each change, so scrolling and edits move the tags.
 */
using ITMaintenance.Driver.InformationTags;
using Microsoft.VisualStudio.Text.Editor;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Weltetra.TaldeRa.Tagging.VsExtension
{
    public class ServerTagsMarginPanel : System.Windows.Controls.Panel
    {
        /// <summary>
        /// A coerce callback freezes this value once the panel is loaded, because the LayoutChanged
        /// handler is attached to the view present at load.
        /// </summary>
        public static readonly DependencyProperty TextViewProperty = DependencyProperty.Register(
              "TextView",
              typeof(IWpfTextView),
              typeof(ServerTagsMarginPanel),
              new PropertyMetadata(null, null, OnTextViewCoerce));

        public IWpfTextView TextView
        {
            get
            {
                return (IWpfTextView)GetValue(TextViewProperty);
            }
            set
            {
                SetValue(TextViewProperty, value);
            }
        }

        public ServerTagsMarginPanel()
        {
            // TextView must be set before the panel loads, or loading throws. Subscribing here and
            // unsubscribing on Unloaded ties the handler to the panel's visual lifetime.
            this.Loaded += (s, e) =>
            {
                if (TextView == null)
                {
                    throw new InvalidOperationException("The TextView property is not set.");
                }
                TextView.LayoutChanged += TextView_LayoutChanged;
            };
            this.Unloaded += (s, e) => TextView.LayoutChanged -= TextView_LayoutChanged;
        }

        protected override Size MeasureOverride(Size availableSize)
        {
            // Children get the full width but unlimited height, so each reports its natural height
            // for ArrangeOverride to stack.
            Size nextMaxSize = new Size(availableSize.Width, double.PositiveInfinity);
            foreach (FrameworkElement tagContainer in InternalChildren)
            {
                // A child whose DataContext is not a ServerTag throws here.
                ServerTag serverTag = (ServerTag)tagContainer.DataContext;
                SpanBounds bounds = new SpanBounds(serverTag.Span, TextView);
                if (bounds.IsFirstLineInViewport)
                {
                    tagContainer.Measure(nextMaxSize);
                    tagContainer.Visibility = Visibility.Visible;
                }
                else
                {
                    // Tags whose span starts above the viewport are collapsed so they take no
                    // room, and ArrangeOverride skips them as well.
                    tagContainer.Visibility = Visibility.Collapsed;
                }
            }
            // The panel claims all available space, reporting 0 on an unbounded axis because
            // infinity is not a valid desired size.
            return new Size(
                availableSize.Width == double.PositiveInfinity ? 0 : availableSize.Width,
                availableSize.Height == double.PositiveInfinity ? 0 : availableSize.Height);
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            // Visible tags are sorted by render top, then render bottom, then the Generated time
            // of their tag, so tags at the same position come earliest-generated first. A tag that
            // is not an AbstractInformationTag throws during the sort.
            var tags = InternalChildren.Cast<FrameworkElement>()
                .Select(tagContainer => new
                {
                    tagContainer,
                    serverTag = (ServerTag)tagContainer.DataContext
                })
                .Select(e => new
                {
                    e.tagContainer,
                    e.serverTag,
                    spanBounds = new SpanBounds(e.serverTag.Span, TextView)
                })
                .Where(e => e.spanBounds.IsFirstLineInViewport)
                .Select(e => new
                {
                    e.tagContainer,
                    e.serverTag,
                    e.spanBounds,
                    desiredTop = e.spanBounds.RenderTopInViewport
                })
                .OrderBy(e => e.desiredTop)
                .ThenBy(e => e.spanBounds.RenderBottomInViewport)
                .ThenBy(e => ((AbstractInformationTag)e.serverTag.Tag).Generated.Ticks);
            double top = 0;
            foreach (var tagContainerWithDimensions in tags)
            {
                // Each tag goes at its desired top unless the previous tag still covers that spot.
                // For example, tags wanting tops 10 and 15, the first 20 high: the first goes at
                // 10, top becomes 30, and the second moves down to 30.
                double modifiedTop = Math.Max(top, tagContainerWithDimensions.desiredTop);
                tagContainerWithDimensions.tagContainer.Arrange(new Rect(0, modifiedTop, finalSize.Width, tagContainerWithDimensions.tagContainer.DesiredSize.Height));
                top = modifiedTop + tagContainerWithDimensions.tagContainer.DesiredSize.Height;
            }

            return finalSize;
        }

        private static object OnTextViewCoerce(DependencyObject target, object value)
        {
            var marginPanel = target as ServerTagsMarginPanel;
            if (marginPanel != null)
            {
                // Returning UnsetValue from coercion rejects the new value, so the property keeps
                // the view it had at load.
                if (marginPanel.IsLoaded)
                    //once loaded we cannot change text view
                    return DependencyProperty.UnsetValue;
            }
            return value;
        }

        private void TextView_LayoutChanged(object sender, TextViewLayoutChangedEventArgs e)
        {
            InvalidateMeasure();
        }
    }
}
