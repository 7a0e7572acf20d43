/*
 * Keeps per-line tag and tag-error maps for one Visual Studio text buffer current by re-parsing
 * the whole snapshot on a background task. A parse starts when the buffer goes idle after edits,
 * when the file is saved or renamed, or when the active tag profile or the line comment processor
 * manager changes. Each run gets a fresh Guid, and only the result whose id matches the latest
 * started run is applied, so runs that finish late are dropped. Results are published through
 * TagsByLine and TagErrorsByLine, whose setters raise change events, and Dispose unhooks the
 * handlers the constructor attached.
 */
namespace Weltetra.TaldeRa.Tagging.VsExtension {
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Linq;
	using System.Threading.Tasks;
	using System.Windows.Threading;
	using Core;
	using Core.VisualStudio;
	using Microsoft.VisualStudio.Text;
	using Weltetra.TaldeRa.Core;

	public class DocumentManager : IDisposable {
		/// <summary>
		/// Id of the most recently started parse run; a finished run's result is applied only if
		/// its id still equals this value.
		/// </summary>
		private Guid mLatestUpdateTagInfoRunId = Guid.Empty;

		/// <summary>
		/// Debounce timer for edits: each buffer change restarts it, so a parse begins only after
		/// 1.5 seconds with no further changes.
		/// </summary>
		private DispatcherTimer mIdleTimer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(1.5) };

		public DocumentManager(ITextBuffer textBuffer) {
			if (textBuffer == null)
				throw new ArgumentNullException("textBuffer");

			LineCommentProcessorVsManager.Instance.LineCommentProcessorManagerChanged += this.LineCommentProcessorVsManager_ManagerChanged;

			this.TextBuffer = textBuffer;
			// The buffer must carry an ITextDocument in its property bag; its FilePath drives both
			// processor selection and the server-tags check below.
			this.Document = textBuffer.Properties.GetProperty<ITextDocument>(typeof(ITextDocument));

			// Order matters: the comment processor must be chosen before the first parse, because
			// TryCreateTagParseStream returns null without one. ClearTagInfo then leaves both maps
			// as empty dictionaries rather than null before any parse result arrives.
			this.UpdateCommentProcessor();
			this.ClearTagInfo();
			this.UpdateTagInfoAsync();

			// Checked once at construction, so a document that becomes open on the server later
			// gets no server tags manager from this class.
			if(DocumentAstRcsFactory.Instance.OpenDocuments.ContainsKey(this.Document.FilePath))
				this.ServerTagsManager = new DocumentServerTagsManager(this);

			this.mIdleTimer.Tick += this.mIdleTimer_Tick;
			this.Document.FileActionOccurred += this.Document_FileActionOccurred;
			TagProfileManager.Instance.ActiveTagProfileChanged += this.TagProfileManager_ActiveTagProfileChanged;
			this.TextBuffer.PostChanged += this.TextBuffer_PostChanged;
		}

		public event ValueChangeHandler<DocumentManager, ReadOnlyDictionary<int, ReadOnlyCollection<TagParseError>>> TagErrorsByLineChanged;

		public event ValueChangeHandler<DocumentManager, ReadOnlyDictionary<int, Tag>> TagsByLineChanged;

		public ITextBuffer TextBuffer { get; private set; }

		public ITextDocument Document { get; private set; }

		public ILineCommentProcessor CommentProcessor { get; private set; }

		private ReadOnlyDictionary<int, ReadOnlyCollection<TagParseError>> mTagErrorsByLine;
		public ReadOnlyDictionary<int, ReadOnlyCollection<TagParseError>> TagErrorsByLine {
			get {
				return this.mTagErrorsByLine;
			}
			private set {
				// Compares references, so assigning a new dictionary with identical contents still
				// raises the event; ClearTagInfo therefore raises it on every call.
				if(value != this.mTagErrorsByLine) {

					ReadOnlyDictionary<int, ReadOnlyCollection<TagParseError>> originalValue = this.mTagErrorsByLine;
					this.mTagErrorsByLine = value;
					EventHelper.RaiseValueChange(this.TagErrorsByLineChanged, this, originalValue, this.mTagErrorsByLine);
				}
			}
		}

		private ReadOnlyDictionary<int, Tag> mTagsByLine;
		public ReadOnlyDictionary<int, Tag> TagsByLine {
			get {
				return this.mTagsByLine;
			}
			private set {
				if(value != this.mTagsByLine) {

					ReadOnlyDictionary<int, Tag> originalValue = this.mTagsByLine;
					this.mTagsByLine = value;
					EventHelper.RaiseValueChange(this.TagsByLineChanged, this, originalValue, this.mTagsByLine);
				}
			}
		}

		public DocumentServerTagsManager ServerTagsManager { get; private set; }

		public string GetDocumentExtension() {
			return PathHelper.GetExtensionWithoutDot(this.Document.FilePath);
		}

		public TagParseStream TryCreateTagParseStream() {
			// Returns null when no active profile parser or no comment processor is available;
			// UpdateTagInfoAsync treats that as "no tags" and clears both maps.
			if(TagParserCache.Instance.ActiveProfileTagParser == null || this.CommentProcessor == null)
				return null;

			return new TagParseStream(this.CommentProcessor, TagParserCache.Instance.ActiveProfileTagParser);
		}

		#region IDisposable 

		private bool mIsDisposed = false;
		public void Dispose() {
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
		/// <summary>
		/// Event handlers are removed only on an explicit Dispose; the finalizer path just marks
		/// the instance disposed.
		/// </summary>
		protected virtual void Dispose(bool isDisposing) {
			if(!this.mIsDisposed) {
				if(isDisposing) {
					LineCommentProcessorVsManager.Instance.LineCommentProcessorManagerChanged -= this.LineCommentProcessorVsManager_ManagerChanged;
					this.Document.FileActionOccurred -= this.Document_FileActionOccurred;
					TagProfileManager.Instance.ActiveTagProfileChanged -= this.TagProfileManager_ActiveTagProfileChanged;
					this.TextBuffer.PostChanged -= this.TextBuffer_PostChanged;
				}

				this.mIsDisposed = true;
			}
		}
		~DocumentManager() {
			this.Dispose(false);
		}

		#endregion

		#region Event Handlers 

		/// <summary>
		/// Keeps the current processor if it still supports the extension, compared
		/// case-insensitively, so renaming a.cs to b.CS keeps it. Otherwise it asks the manager for
		/// a new one. An empty extension or a missing manager sets it to null. Returns true only
		/// when the processor reference changed.
		/// </summary>
		private bool UpdateCommentProcessor() {
			string fileExtension = this.GetDocumentExtension();
			ILineCommentProcessor oldCommentProcessor = this.CommentProcessor;

			if(string.IsNullOrWhiteSpace(fileExtension) || LineCommentProcessorVsManager.Instance.LineCommentProcessorManager == null) {
				this.CommentProcessor = null;
			} else if(this.CommentProcessor == null || !this.CommentProcessor.SupportedFileExtensions.Contains(fileExtension, StringComparer.OrdinalIgnoreCase)) {
				this.CommentProcessor = LineCommentProcessorVsManager.Instance.LineCommentProcessorManager.TryGetProcessor(fileExtension);
			}

			return this.CommentProcessor != oldCommentProcessor;
		}

		private void Document_FileActionOccurred(object sender, TextDocumentFileActionEventArgs e) {
			if(e.FileActionType == FileActionTypes.ContentSavedToDisk) {
				this.UpdateTagInfoAsync();
			} else if(e.FileActionType == FileActionTypes.DocumentRenamed) {
				// A rename reparses only if it changed the comment processor; a save always
				// reparses.
				if(this.UpdateCommentProcessor())
					this.UpdateTagInfoAsync();
			}
		}

		private void TagProfileManager_ActiveTagProfileChanged() {
			this.UpdateTagInfoAsync();
		}

		private void LineCommentProcessorVsManager_ManagerChanged() {
			this.UpdateCommentProcessor();
			this.UpdateTagInfoAsync();
		}

		private void TextBuffer_PostChanged(object sender, EventArgs e) {
			// Stop followed by Start restarts the full 1.5-second interval, so continuous typing
			// keeps postponing the parse.
			this.mIdleTimer.Stop();
			this.mIdleTimer.Start();
		}

		private void mIdleTimer_Tick(object sender, EventArgs e) {
			this.mIdleTimer.Stop();
			this.UpdateTagInfoAsync();
		}

		#endregion

		#region Private Methods 

		private async void UpdateTagInfoAsync() {
			Guid updateTagInfoRunId = Guid.NewGuid();
			// The snapshot and parse stream are captured before awaiting, so the background parse
			// reads a fixed snapshot while edits continue.
			ITextSnapshot snapshot = this.TextBuffer.CurrentSnapshot;
			TagParseStream tagParseStream = this.TryCreateTagParseStream();

			// results of any previous calls to UpdateTagInfo are ignored once this call has started
			this.mLatestUpdateTagInfoRunId = updateTagInfoRunId;

			if(tagParseStream != null) {
				// we don't have a reliable way of checking whether a previous call that is currently executing has been finished,
				// so we can't cancel it.  instead, every call is executed and only the result of the latest call is applied.

				DocumentTagInfo docTagInfo = await Task.Run(() => this.GetDocumentTagInfo(snapshot, tagParseStream, updateTagInfoRunId));

				// Example: run A starts, then run B; A finishes first, but the latest id is now
				// B's, so A's result is discarded and only B's is applied.
				if(docTagInfo.OperationRunId == this.mLatestUpdateTagInfoRunId) {
					this.TagErrorsByLine = new ReadOnlyDictionary<int, ReadOnlyCollection<TagParseError>>(
						docTagInfo.TagErrors
							.GroupBy(tagError => tagError.Line)
							.ToDictionary(group => group.Key, group => new ReadOnlyCollection<TagParseError>(group.ToList()))
					);

					Dictionary<int, Tag> tagsByLine = new Dictionary<int, Tag>();
					foreach(Tag tag in docTagInfo.Tags) {
						// keep track of the line where the tag starts, and the line when the tag ends if the tag spans multiple lines
						tagsByLine.Add(tag.StartLine, tag);
						if(tag.StartLine != tag.EndLine)
							tagsByLine.Add(tag.EndLine, tag);
					}

					this.TagsByLine = new ReadOnlyDictionary<int, Tag>(tagsByLine);
				}

				return;
			}

			// Reached only when no parse stream could be created; the latest id was already
			// replaced, so any run still in flight is ignored when it finishes.
			this.ClearTagInfo();
		}

		/// <summary>
		/// Runs on the thread pool and feeds every line's text to the stream in order. It then
		/// reads the stream's errors and tags, carrying the run id through so the caller can match
		/// the result.
		/// </summary>
		private DocumentTagInfo GetDocumentTagInfo(ITextSnapshot snapshot, TagParseStream tagParseStream, Guid operationRunId) {
			// process document
			foreach(ITextSnapshotLine line in snapshot.Lines)
				tagParseStream.AddLine(line.GetText());

			// return parsed document tag info
			return new DocumentTagInfo(tagParseStream.ParseErrors, tagParseStream.Tags, operationRunId);
		}

		private void ClearTagInfo() {
			this.TagErrorsByLine = new ReadOnlyDictionary<int, ReadOnlyCollection<TagParseError>>(new Dictionary<int, ReadOnlyCollection<TagParseError>>());
			this.TagsByLine = new ReadOnlyDictionary<int, Tag>(new Dictionary<int, Tag>());
		}

		#endregion

		#region Helper Classes 

		/// <summary>
		/// Pairs one run's parse errors and tags with that run's id.
		/// </summary>
		private class DocumentTagInfo {
			public DocumentTagInfo(ReadOnlyCollection<TagParseError> tagErrors, ICollection<Tag> tags, Guid operationRunId) {
				this.TagErrors = tagErrors;
				this.Tags = tags;
				this.OperationRunId = operationRunId;
			}

			public ReadOnlyCollection<TagParseError> TagErrors { get; private set; }

			public ICollection<Tag> Tags { get; private set; }

			public Guid OperationRunId { get; private set; }
		}

		#endregion
	}
}
