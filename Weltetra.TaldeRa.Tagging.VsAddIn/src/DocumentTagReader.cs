using System;
using System.Collections.ObjectModel;
using System.IO;
using Weltetra.TaldeRa.Core;
using Weltetra.TaldeRa.Core.VisualStudioExtensions;
using Weltetra.TaldeRa.Tagging.Core;
using Weltetra.TaldeRa.Tagging.Core.VisualStudio;
using EnvDTE;

namespace Weltetra.TaldeRa.Tagging.VsAddIn
{
	/// <summary>
	/// Reads one solution document line by line through the active tag profile and keeps the parse
	/// errors it finds. TagErrors stays null until ReadDocument finishes a read.
	/// </summary>
	public abstract class DocumentTagReader
	{
		protected DocumentTagReader(string fileName)
		{
			FileName = fileName;
		}

		/// <summary>
		/// Returns null for items without a file, for a blank file name, and when creating a reader
		/// throws; in that last case the error is logged and the search carries on.
		/// </summary>
		public static DocumentTagReader TryCreate(ProjectItem projectItem)
		{
			if (projectItem == null)
				throw new ArgumentNullException("projectItem");

			if (projectItem.FileCount == 0)
				return null;

			// The DTE FileNames collection is indexed from 1, so this is the item's first file.
			var fileName = projectItem.FileNames[1];
			if (string.IsNullOrWhiteSpace(fileName))
				return null;

			try
			{
				// An open document is read from its editor buffer so that unsaved edits are
				// checked; a closed one is read from disk.
				var isOpen = projectItem.IsOpen[EnvDTE.Constants.vsViewKindAny];
				return isOpen
					? (DocumentTagReader)OpenDocumentTagReader.TryCreateOpenDocumentTagReader(projectItem, fileName)
					: ClosedDocumentTagReader.TryCreateClosedDocumentTagReader(projectItem, fileName);
			}
			catch (Exception ex)
			{
				TagLogger.Instance.WriteError(string.Format("Cannot search the file '{0}' for errors.", fileName), ex);
			}

			return null;
		}

		protected abstract TextReader TryCreateDocumentTextReader();

		/// <summary>
		/// Runs on worker threads during the solution search, several readers at once. It returns
		/// without touching TagErrors when there is no active profile, no comment processor for the
		/// extension, or no reader.
		/// </summary>
		public void ReadDocument()
		{
			var tagProfile = TagProfileManager.Instance.ActiveTagProfile;
			var commentProcessor = TryGetCommentProcessor();
			if (tagProfile == null || commentProcessor == null)
				return;

			var tagParseStream = new TagParseStream(commentProcessor, new TagParser(tagProfile));

			using (var reader = TryCreateDocumentTextReader())
			{
				if (reader == null)
					return;

				string line;
				while ((line = reader.ReadLine()) != null)
				{
					tagParseStream.AddLine(line);
				}
				// Assigned only after the whole document has been fed, so a read that throws
				// leaves TagErrors null.
				TagErrors = tagParseStream.ParseErrors;
			}
		}

		private ILineCommentProcessor TryGetCommentProcessor()
		{
			var extension = PathHelper.GetExtensionWithoutDot(FileName);
			if (string.IsNullOrWhiteSpace(extension) == false &&
				LineCommentProcessorVsManager.Instance != null)
			{
				return LineCommentProcessorVsManager.Instance.LineCommentProcessorManager.TryGetProcessor(extension);
			}

			return null;
		}

		public string FileName { get; private set; }

		public ReadOnlyCollection<TagParseError> TagErrors { get; private set; }
	}

	/// <summary>
	/// Reads a closed document straight from its file on disk.
	/// </summary>
	public class ClosedDocumentTagReader : DocumentTagReader
	{
		private ClosedDocumentTagReader(string fileName) : base(fileName)
		{
		}

		internal static ClosedDocumentTagReader TryCreateClosedDocumentTagReader(
			ProjectItem projectItem, string fileName)
		{
			// Only physical files that still exist on disk and have a supported extension get a
			// reader; folders and missing files return null.
			if (projectItem.Kind == EnvDTE.Constants.vsProjectItemKindPhysicalFile &&
				File.Exists(fileName))
			{
				var extension = PathHelper.GetExtensionWithoutDot(fileName);
				if (string.IsNullOrWhiteSpace(extension) == false &&
					LineCommentProcessorVsManager.Instance.LineCommentProcessorManager != null &&
					LineCommentProcessorVsManager.Instance.LineCommentProcessorManager.SupportsFileExtension(extension))
				{
					return new ClosedDocumentTagReader(fileName);
				}
			}

			return null;
		}

		/// <summary>
		/// An unreadable file gives null, which makes ReadDocument skip this document without
		/// reporting errors.
		/// </summary>
		protected override TextReader TryCreateDocumentTextReader()
		{
			try
			{
				return new StreamReader(FileName);
			}
			catch
			{
				return null;
			}
		}
	}
}
