/*
 * Draws a thin grey dashed horizontal line from the right end of a tag's first line out to the
 * right edge of the viewport, on the line adornment layer. TryCreateVisual builds the line for one
 * tag and returns null when the span's first line is not in view, so no visual is added for it.
 */
using Weltetra.TaldeRa.Core.Wpf;
using Weltetra.TaldeRa.Tagging.Core.VisualStudio;
using Microsoft.VisualStudio.Text.Editor;
using System;
using System.Xml.Serialization;

using System.ComponentModel.Composition;
using System.Windows.Controls;
using Microsoft.VisualStudio.Text.Formatting;
using Microsoft.VisualStudio.Utilities;

namespace Weltetra.TaldeRa.Tagging.VsExtension
{
    public class ServerTagsLinePlotter : ServerTagsAdornment
    {
        private static readonly System.Windows.Media.Brush mBrush;
        private static readonly System.Windows.Media.DoubleCollection mStrokeDashArray;
        /// <summary>
        /// The brush and dash pattern are shared by every line, so they are built once and frozen
        /// where possible.
        /// </summary>
        static ServerTagsLinePlotter()
        {
            mBrush = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(128, 128, 128));
            // A single dash value is repeated by WPF, so dashes and gaps are both 3 stroke widths
            // long, which is 3 units at thickness 1.
            mStrokeDashArray = new System.Windows.Media.DoubleCollection() { 3 };
            ExtensionMethods.TryFreeze(mBrush);
            ExtensionMethods.TryFreeze(mStrokeDashArray);
        }

        public ServerTagsLinePlotter(IWpfTextView textView, DocumentManager documentManager)
            : base(textView, documentManager, ServerTagsLinePlotterProvider.AdornmentLayerName)
        { }

        protected override System.Windows.UIElement TryCreateVisual(ServerTag serverTag)
        {
            SpanBounds bounds = new SpanBounds(serverTag.Span, TextView);
            if (bounds.IsFirstLineInViewport)
            {
                // The line starts at X=0 and is as wide as the gap between the line's right end
                // and the viewport's right edge, and Canvas.SetLeft moves it to start at the
                // line's right end. For example, a line ending at 400 with ViewportRight 900 gives
                // a 500-wide line at left 400.
                var extent = new System.Windows.Shapes.Line()
                {
                    Stroke = mBrush,
                    StrokeThickness = 1,
                    StrokeDashArray = mStrokeDashArray,
                    X1 = 0,
                    Y1 = 0,
                    X2 = TextView.ViewportRight - bounds.FirstVisibleLineRightInExtent,
                    Y2 = 0,
                };
                Canvas.SetLeft(extent, bounds.FirstVisibleLineRightInExtent);
                // Centres the line vertically on the first visible line: its top plus half its
                // height.
                Canvas.SetTop(extent, bounds.TopInExtent + bounds.FirstVisibleLineHeight / 2);
                // Aliased edges keep the one-unit line from being blurred across two pixel rows.
                System.Windows.Media.RenderOptions.SetEdgeMode(extent, System.Windows.Media.EdgeMode.Aliased);
                return extent;
            }
            return null;
        }
    }
}
