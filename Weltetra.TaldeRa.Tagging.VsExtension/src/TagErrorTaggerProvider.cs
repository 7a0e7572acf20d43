/*
 * A MEF-exported tagger provider for text content that yields a TagErrorTagger over any buffer
 * with a document manager.
 */
namespace Weltetra.TaldeRa.Tagging.VsExtension {
    using Microsoft.VisualStudio.Text.Tagging;
    using Microsoft.VisualStudio.Utilities;
    using System;
    using System.ComponentModel.Composition;

    [Export(typeof(ITaggerProvider))]
    [ContentType("text")]
    [TagType(typeof(TagErrorEditorTag))]
    public class TagErrorTaggerProvider : ITaggerProvider {
        public ITagger<T> CreateTagger<T>(Microsoft.VisualStudio.Text.ITextBuffer textBuffer) where T : ITag {
            if (textBuffer == null) {
                throw new ArgumentNullException("textBuffer");
            }

            // Unlike the margin and adornment providers, this does not require the file to be in
            // OpenDocuments.
            DocumentManager documentManager = DocumentManagerProvider.TryGetDocumentManager(textBuffer);

            if (documentManager != null) {
                // The as cast yields null if TagErrorTagger is not an ITagger of the requested T.
                return new TagErrorTagger(documentManager) as ITagger<T>;
            } else {
                // A buffer without a document manager gets no tag error tagger.
                return null;
            }
        }
    }
}
