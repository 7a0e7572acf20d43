/*
 * Highlights each tag's span on the marker adornment layer with a faint grey fill and a solid grey
 * outline that follow the text's marker geometry. TryCreateVisual builds a frozen drawing for one
 * tag and wraps it in an Image placed at the geometry's bounds. It returns null when the span has
 * no visible lines or no geometry.
 */
using Weltetra.TaldeRa.Core.Wpf;
using Weltetra.TaldeRa.Tagging.Core.VisualStudio;
using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.Text.Editor;
using System;
using System.Xml.Serialization;

using System.ComponentModel.Composition;
using System.Windows.Controls;
using Microsoft.VisualStudio.Text.Formatting;
using Microsoft.VisualStudio.Utilities;

namespace Weltetra.TaldeRa.Tagging.VsExtension
{
    public class ServerTagsMarker : ServerTagsAdornment
    {
        private static readonly System.Windows.Media.Color mBrushColor;
        private static readonly System.Windows.Media.Brush mBrush;
        private static readonly System.Windows.Media.Pen mPen;
        static ServerTagsMarker()
        {
            mBrushColor = System.Windows.Media.Color.FromRgb(128, 128, 128);
            // The fill uses alpha 20 of 255 over the outline's grey, so the text underneath stays
            // readable.
            mBrush = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(20, mBrushColor.R, mBrushColor.G, mBrushColor.B));
            mPen = new System.Windows.Media.Pen(new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(128, 128, 128)), 1);
            ExtensionMethods.TryFreeze(mBrush);
            ExtensionMethods.TryFreeze(mPen);
        }

        public ServerTagsMarker(IWpfTextView textView, DocumentManager documentManager)
            : base(textView, documentManager, ServerTagsMarkerProvider.AdornmentLayerName)
        { }

        protected override System.Windows.UIElement TryCreateVisual(ServerTag serverTag)
        {
            SpanBounds bounds = new SpanBounds(serverTag.Span, TextView);
            // IsInViewport needs only some visible line, so a span that starts above the viewport
            // still has its visible part marked, unlike with the line plotter.
            if (bounds.IsInViewport)
            {
                SnapshotSpan span = new SnapshotSpan(TextView.TextSnapshot, serverTag.Span);
                // The marker geometry covers only formatted lines, and null is handled for spans
                // that yield no geometry.
                System.Windows.Media.Geometry markerGeometry = TextView.TextViewLines.GetMarkerGeometry(span);
                if (markerGeometry != null)
                {
                    System.Windows.Media.GeometryDrawing drawing = new System.Windows.Media.GeometryDrawing(mBrush, mPen, markerGeometry);
                    ExtensionMethods.TryFreeze(drawing);
                    System.Windows.Media.DrawingImage drawingImage = new System.Windows.Media.DrawingImage(drawing);
                    ExtensionMethods.TryFreeze(drawingImage);
                    Image image = new Image();
                    image.Source = drawingImage;
                    // A DrawingImage is cropped to its drawing's own bounds, so placing the Image
                    // at the geometry's top-left lines the shape up with the text in layer
                    // coordinates.
                    Canvas.SetLeft(image, markerGeometry.Bounds.Left);
                    Canvas.SetTop(image, markerGeometry.Bounds.Top);
                    return image;
                }
            }
            return null;
        }
    }
}
