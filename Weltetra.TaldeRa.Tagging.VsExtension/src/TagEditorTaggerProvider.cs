/*
 * Exported through MEF as an ITaggerProvider for "text" content with TagEditorTag tags. It rejects
 * a null buffer and wraps the buffer's document manager in a TagEditorTagger.
 */
using System;
using System.ComponentModel.Composition;
using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.Text.Tagging;
using Microsoft.VisualStudio.Utilities;

namespace Weltetra.TaldeRa.Tagging.VsExtension
{
    [Export( typeof( ITaggerProvider ) )]
    [ContentType( "text" )]
    [TagType( typeof( TagEditorTag ) )]
    public class TagEditorTaggerProvider : ITaggerProvider
    {
        #region ITaggerProvider Members
        public ITagger<T> CreateTagger<T>( ITextBuffer textBuffer ) where T : ITag
        {
            if ( textBuffer == null )
            {
                throw new ArgumentNullException( "textBuffer" );
            }

            var documentManager = DocumentManagerProvider.TryGetDocumentManager( textBuffer );
            if ( documentManager != null )
            {
                // The as cast yields null whenever TagEditorTagger is not an ITagger<T> for the
                // requested T.
                return new TagEditorTagger( documentManager ) as ITagger<T>;
            }

            // Buffers without a document manager get no tagger.
            return null;
        }

        #endregion
    }
}
