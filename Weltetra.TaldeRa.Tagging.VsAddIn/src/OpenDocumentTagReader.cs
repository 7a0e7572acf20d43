using System.IO;
using EnvDTE;

namespace Weltetra.TaldeRa.Tagging.VsAddIn
{
	/// <summary>
	/// Reads an open document from an in-memory copy of its editor text.
	/// </summary>
	public class OpenDocumentTagReader : DocumentTagReader
	{
		string mDocumentContent;

		private OpenDocumentTagReader(string fileName, string documentContent) : base(fileName)
		{
			mDocumentContent = documentContent;
		}

		internal static OpenDocumentTagReader TryCreateOpenDocumentTagReader(ProjectItem projectItem, string fileName)
		{
			try
			{
				// The text is copied here, on the caller's thread, so that ReadDocument can parse
				// it later on a worker thread without calling into DTE.
				var document = projectItem.Document.Object("TextDocument") as TextDocument;
				if (document != null)
				{
					var documentStart = document.StartPoint.CreateEditPoint();
					var documentContent = documentStart.GetText(document.EndPoint);
					// An empty or whitespace-only buffer gives no reader, so that document is
					// skipped. Any failure while copying the text also gives null.
					if (string.IsNullOrWhiteSpace(documentContent) == false)
					{
						return new OpenDocumentTagReader(fileName, documentContent);
					}
				}

				return null;
			}
			catch
			{
				return null;
			}
		}

		protected override System.IO.TextReader TryCreateDocumentTextReader()
		{
			return new StringReader(mDocumentContent);
		}
	}
}
