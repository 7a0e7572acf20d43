/*
 * Gets the ITextDocument stored in a WPF text view's document buffer property bag, or null when
 * none is registered.
 */
using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.Text.Editor;

namespace Weltetra.TaldeRa.Core.VisualStudioExtensions {
	public static class ExtensionMethods {
		public static ITextDocument GetTextDocument(this IWpfTextView textView) {
			ITextDocument document;
			textView.TextDataModel.DocumentBuffer.Properties.TryGetProperty(typeof(ITextDocument), out document);
			return document;
		}
	}
}
