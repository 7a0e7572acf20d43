/*
 * Produces glyph tags for lines that hold a tag, reading the per-line map kept by a
 * DocumentManager. The constructor subscribes to the manager's TagsByLineChanged event, and
 * Dispose unsubscribes. Each change raises TagsChanged over the whole current snapshot, so the
 * editor asks GetTags again. GetTags looks up the line of each requested span and yields a
 * TagEditorTag saying whether the tag fits on one line or whether this line starts or ends a
 * multiline tag.
 */
using Weltetra.TaldeRa.Core;
using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.Text.Tagging;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Weltetra.TaldeRa.Tagging.VsExtension
{
    public class TagEditorTagger : ITagger<TagEditorTag>, IDisposable
    {
        private DocumentManager mDocumentManager;
        private bool mIsDisposed;

        public event EventHandler<SnapshotSpanEventArgs> TagsChanged;

        public TagEditorTagger(DocumentManager documentManager)
        {
            mDocumentManager = documentManager;
            mDocumentManager.TagsByLineChanged += mDocumentManager_TagsByLineChanged;
        }

        public IEnumerable<ITagSpan<TagEditorTag>> GetTags(NormalizedSnapshotSpanCollection spans)
        {
            // While the manager has no map, no glyphs are produced.
            if (mDocumentManager.TagsByLine != null)
            {
                foreach (var span in spans)
                {
                    // Only the line containing the span's start is looked up, so a span covering
                    // several lines gets at most one glyph.
                    int lineNumber = span.Start.GetContainingLine().LineNumber;
                    Core.Tag tag;

                    if (mDocumentManager.TagsByLine.TryGetValue(lineNumber, out tag))
                    {
                        //If single row tag, add one tag
                        if (tag.StartLine == tag.EndLine)
                        {
                            yield return new TagSpan<TagEditorTag>(span, new TagEditorTag(TagRowType.SingleRow));
                        }
                        else
                        {
                            // Any line of a multiline tag other than its StartLine gets
                            // MultiRowEnd.
                            if (lineNumber == tag.StartLine) //start of multiline tag
                            {
                                yield return new TagSpan<TagEditorTag>(span, new TagEditorTag(TagRowType.MultiRowStart));
                            }
                            else //end of multiline tag
                            {
                                yield return new TagSpan<TagEditorTag>(span, new TagEditorTag(TagRowType.MultiRowEnd));
                            }
                        }
                    }
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #region Private methods

        protected virtual void Dispose(bool isDisposing)
        {
            if (!mIsDisposed)
            {
                if (isDisposing)
                {
                    mDocumentManager.TagsByLineChanged -= mDocumentManager_TagsByLineChanged;
                }

                mIsDisposed = true;
            }
        }

        private void mDocumentManager_TagsByLineChanged(DocumentManager source, ReadOnlyDictionary<int, Core.Tag> oldValue, ReadOnlyDictionary<int, Core.Tag> newValue)
        {
            ITextSnapshot textSnapshot = mDocumentManager.TextBuffer.CurrentSnapshot;
            // The old and new maps are not compared; the entire current snapshot is reported as
            // changed.
            EventHelper.RaiseEvent(this, this.TagsChanged, new SnapshotSpanEventArgs(new SnapshotSpan(textSnapshot, 0, textSnapshot.Length)));
        }

        #endregion Private methods
    }
}
