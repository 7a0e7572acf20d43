/*
 * An error tag of type "tag error" that is also a glyph tag, carrying the given tooltip content.
 */
namespace Weltetra.TaldeRa.Tagging.VsExtension {
    using Microsoft.VisualStudio.Text.Editor;
    using Microsoft.VisualStudio.Text.Tagging;

    public class TagErrorEditorTag : ErrorTag, IGlyphTag {
        public TagErrorEditorTag(object toolTipContent) : base("tag error", toolTipContent) {
        }
    }
}
