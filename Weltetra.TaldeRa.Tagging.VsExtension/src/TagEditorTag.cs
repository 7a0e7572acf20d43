/*
 * Glyph tag recording which row of a single-line or multiline tag a line holds.
 */
using Microsoft.VisualStudio.Text.Editor;

namespace Weltetra.TaldeRa.Tagging.VsExtension
{
    public class TagEditorTag : IGlyphTag
    {
        public TagRowType TagRowType { get; private set; }

        public TagEditorTag(TagRowType tagRowType)
        {
            this.TagRowType = tagRowType;
        }
    }
}
