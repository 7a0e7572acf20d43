/*
 * A MEF-exported glyph factory provider for text content, ordered before VsTextMarker and bound to
 * TagErrorEditorTag. It returns a new TagErrorGlyphFactory on each call, whatever view and margin
 * are passed.
 */
namespace Weltetra.TaldeRa.Tagging.VsExtension {
    using Microsoft.VisualStudio.Text.Editor;
    using Microsoft.VisualStudio.Text.Tagging;
    using Microsoft.VisualStudio.Utilities;
    using System.ComponentModel.Composition;

    [Export(typeof(IGlyphFactoryProvider))]
    [Name("TagErrorGlyph")]
    [Order(Before = "VsTextMarker")]
    [ContentType("text")]
    [TagType(typeof(TagErrorEditorTag))]
    public class TagErrorGlyphFactoryProvider : IGlyphFactoryProvider {
        public IGlyphFactory GetGlyphFactory(IWpfTextView textView, IWpfTextViewMargin margin) {
            return new TagErrorGlyphFactory();
        }
    }
}
