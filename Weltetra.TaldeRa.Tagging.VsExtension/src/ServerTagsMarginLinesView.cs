/*
 * Draws dashed grey connector lines from each server tag's first line in the editor viewport
 * across to that tag's container in a margin ItemsControl. Both dependency properties are
 * registered with AffectsRender, so setting either one triggers a redraw. OnRender computes each
 * line's start from the tag's span bounds in the text view and its end from the item container's
 * position.
 */
namespace Weltetra.TaldeRa.Tagging.VsExtension {
    using Weltetra.TaldeRa.Core.Wpf;
    using Microsoft.VisualStudio.Text.Editor;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;

    public class ServerTagsMarginLinesView : FrameworkElement {
        /// <summary>
        /// Added to the container's top Y, so each line ends 5 units below the top edge of its
        /// container.
        /// </summary>
        private const double mServerTagContainerPointVerticalOffset = 5.0;

        public static readonly DependencyProperty TextViewProperty =
            DependencyProperty.Register("TextView", typeof(IWpfTextView), typeof(ServerTagsMarginLinesView), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

        public IWpfTextView TextView {
            get { return (IWpfTextView)GetValue(TextViewProperty); }
            set { SetValue(TextViewProperty, value); }
        }

        public static readonly DependencyProperty ServerTagsMarginItemsControlProperty =
            DependencyProperty.Register("ServerTagsMarginItemsControl", typeof(ItemsControl), typeof(ServerTagsMarginLinesView), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

        public ItemsControl ServerTagsMarginItemsControl {
            get { return (ItemsControl)GetValue(ServerTagsMarginItemsControlProperty); }
            set { SetValue(ServerTagsMarginItemsControlProperty, value); }
        }

        static ServerTagsMarginLinesView() {
            // One shared pen serves every instance; the single dash value 3 gives equal dashes and
            // gaps.
            mPen = new Pen(new SolidColorBrush(Color.FromRgb(90, 90, 90)), 1.0);
            mPen.DashStyle = new DashStyle(new DoubleCollection() { 3.0 }, 0.0);
            mPen.TryFreeze();
        }

        private static readonly Pen mPen;

        protected override void OnRender(DrawingContext drawingContext) {
            if (TextView != null && ServerTagsMarginItemsControl != null) {
                // Each item in the ItemsControl must be a ServerTag, or the cast throws.
                foreach (ServerTag serverTag in ServerTagsMarginItemsControl.Items) {
                    SpanBounds bounds = new SpanBounds(serverTag.Span, TextView);

                    // Tags whose first line is outside the viewport get no connector.
                    if (bounds.IsFirstLineInViewport) {
                        // The line starts at the left edge, vertically centred on the first
                        // visible line: a top of 100 and a line height of 16 give y = 108.
                        Point lineStart = new Point(0.0, bounds.RenderTopInViewport + bounds.FirstVisibleLineRenderHeight / 2.0);
                        // The line ends at the right edge; a container top of 40 gives y = 45.
                        Point lineEnd = new Point(this.ActualWidth, this.GetServerTagContainerY(serverTag) + mServerTagContainerPointVerticalOffset);

                        // NaN means the tag has no generated container, so nothing is drawn for
                        // it.
                        if (!double.IsNaN(lineEnd.Y)) {
                            drawingContext.DrawLine(mPen, lineStart, lineEnd);
                        }
                    }
                }
            }
        }

        private double GetServerTagContainerY(ServerTag serverTag) {
            // ContainerFromItem returns null while no container has been generated for the item.
            FrameworkElement serverTagContainer = (FrameworkElement)ServerTagsMarginItemsControl.ItemContainerGenerator.ContainerFromItem(serverTag);
            if (serverTagContainer == null) {
                return double.NaN;
            }

            // Translating the origin gives the container's top-left corner in this element's
            // coordinates.
            return serverTagContainer.TranslatePoint(new Point(), this).Y;
        }
    }
}
