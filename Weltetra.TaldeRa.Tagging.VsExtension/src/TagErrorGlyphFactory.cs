/*
 * Builds the glyph for lines tagged with TagErrorEditorTag: a 16×16 image of the tag error icon.
 */
namespace Weltetra.TaldeRa.Tagging.VsExtension {
    using Microsoft.VisualStudio.Text.Editor;
    using Microsoft.VisualStudio.Text.Formatting;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;

    public class TagErrorGlyphFactory : IGlyphFactory
    {
        public UIElement GenerateGlyph(IWpfTextViewLine line, IGlyphTag editorTag)
        {
            if (editorTag is TagErrorEditorTag) {
                Image errorImage = new Image() {
                    Source = TagResourceHelper.TagErrorIcon,
                    Width = 16.0,
                    Height = 16.0
                };

                // Nearest-neighbour scaling keeps the icon's pixels sharp when it is drawn at a
                // size other than its native one.
                RenderOptions.SetBitmapScalingMode(errorImage, BitmapScalingMode.NearestNeighbor);

                return errorImage;
            } else {
                // Any other glyph tag gets no glyph from this factory.
                return null;
            }
        }
    }
}
