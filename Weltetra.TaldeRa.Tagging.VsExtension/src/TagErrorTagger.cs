/*
 * Supplies editor tags that mark tag parse errors on the comment part of each affected line. The
 * DocumentManager keeps parse errors keyed by line number. GetTags walks each requested span line
 * by line, looks up that line's errors, and places one tag per error over the comment span found
 * by the CommentProcessor. When the error map changes, TagsChanged is raised for the whole current
 * snapshot so the editor asks for tags again everywhere.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.Text.Tagging;
using Weltetra.TaldeRa.Core;
using Weltetra.TaldeRa.Tagging.Core;


namespace Weltetra.TaldeRa.Tagging.VsExtension
{
	public class TagErrorTagger
		: ITagger<TagErrorEditorTag>
		, IDisposable
	{
		#region Public Events

		public event EventHandler<SnapshotSpanEventArgs> TagsChanged;


		#endregion

		#region Constructors

		public TagErrorTagger(
			DocumentManager documentManager
			)
		{
			mDocumentManager = documentManager;
			mDocumentManager.TagErrorsByLineChanged += mDocumentManager_TagErrorsByLineChanged;
		}

		#endregion

		#region Public Members

		public IEnumerable<ITagSpan<TagErrorEditorTag>> GetTags(
			NormalizedSnapshotSpanCollection spans
			)
		{
			foreach (var span in spans)
			{
				// Every line touched by the span is looked up, so each span yields errors for all
				// of its lines.
				var firstLineNumber = span.Snapshot.GetLineNumberFromPosition(span.Start.Position);
				var lastLineNumber = span.Snapshot.GetLineNumberFromPosition(
					span.Length > 0 ? span.End.Position - 1 : span.End.Position
					);
				for (var lineNumber = firstLineNumber; lineNumber <= lastLineNumber; lineNumber++)
				{
					var line = span.Snapshot.GetLineFromLineNumber(lineNumber);
					// Lines with no entry in the error map produce no tags.
					if (!mDocumentManager.TagErrorsByLine.TryGetValue(lineNumber, out var tagErrors))
					{
						continue;
					}

					var commentSpan = TryGetCommentSpan(line);
					if (!commentSpan.HasValue)
					{
						// Errors on a line where no comment can be extracted are not shown.
						continue;
					}

					// Several errors on one line yield several tags over the same comment span.
					foreach (var tagError in tagErrors)
					{
						yield return new TagSpan<TagErrorEditorTag>(
							commentSpan.Value,
							new TagErrorEditorTag(tagError.Message)
							);
					}
				}
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(
			bool isDisposing
			)
		{
			if (!mIsDisposed)
			{
				if (isDisposing)
				{
					mDocumentManager.TagErrorsByLineChanged -= mDocumentManager_TagErrorsByLineChanged;
				}

				mIsDisposed = true;
			}
		}

		#endregion

		#region Non-Public Members

		private void mDocumentManager_TagErrorsByLineChanged(
			DocumentManager source,
			ReadOnlyDictionary<int, ReadOnlyCollection<TagParseError>> oldValue,
			ReadOnlyDictionary<int, ReadOnlyCollection<TagParseError>> newValue
			)
		{
			var snapshot = mDocumentManager.TextBuffer.CurrentSnapshot;
			// The old and new maps are not compared; the full snapshot is reported instead.
			EventHelper.RaiseEvent(
				this,
				TagsChanged,
				new SnapshotSpanEventArgs(
					new SnapshotSpan(
						snapshot,
						0,
						snapshot.Length
						)
				)
			);
		}

		private SnapshotSpan? TryGetCommentSpan(
			ITextSnapshotLine line
			)
		{
			// Without a CommentProcessor no comment span exists, so no error tags are produced at
			// all.
			if (mDocumentManager.CommentProcessor != null)
			{
				var comment = mDocumentManager.CommentProcessor.TryExtractComment(line.GetText());
				if (comment != null)
				{
					// StartColumn is relative to the line start; a line at position 200 with a
					// 12-character comment at column 4 gives the span [204,216).
					return new SnapshotSpan(
						line.Snapshot,
						line.Start.Position + comment.StartColumn,
						comment.Comment.Length
						);
				}
			}

			return null;
		}

		#endregion

		#region Private Fields

		private DocumentManager mDocumentManager;

		private bool mIsDisposed;

		#endregion
	}
}
