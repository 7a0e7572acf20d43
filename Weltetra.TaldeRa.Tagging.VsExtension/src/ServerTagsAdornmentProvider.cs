/*
 * Attaches a server-tags adornment to each WPF text view whose buffer has a document manager and
 * whose file path is among the factory's open documents, then disposes it when that view closes.
 * Subclasses decide which adornment to build, while this base class keeps one adornment per view
 * and drops it on close.
 */
namespace Weltetra.TaldeRa.Tagging.VsExtension {
    using Weltetra.TaldeRa.Tagging.Core;
    using Weltetra.TaldeRa.Tagging.Core.VisualStudio;
    using Microsoft.VisualStudio.Text.Editor;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;

    public abstract class ServerTagsAdornmentProvider : IWpfTextViewCreationListener {
        /// <summary>
        /// Holds entries only for views that passed the check in TextViewCreated; adding the same
        /// view twice would make Add throw.
        /// </summary>
        private Dictionary<ITextView, ServerTagsAdornment> mServerTagsAdornments = new Dictionary<ITextView, ServerTagsAdornment>();

        public void TextViewCreated(IWpfTextView textView) {
            DocumentManager documentManager = DocumentManagerProvider.TryGetDocumentManager(textView.TextBuffer);

            if (documentManager != null && DocumentAstRcsFactory.Instance.OpenDocuments.ContainsKey(documentManager.Document.FilePath)) {
                mServerTagsAdornments.Add(textView, this.CreateServerTagsAdornment(textView, documentManager));
                // Subscribed only after the entry exists, so textView_Closed can always find the
                // adornment it disposes.
                textView.Closed += textView_Closed;
            }
        }

        protected abstract ServerTagsAdornment CreateServerTagsAdornment(IWpfTextView textView, DocumentManager documentManager);

        private void textView_Closed(object sender, EventArgs e) {
            var textView = (ITextView)sender;
            // Unsubscribing first means the closed view no longer holds a reference to this
            // provider.
            textView.Closed -= textView_Closed;
            mServerTagsAdornments[textView].Dispose();
            mServerTagsAdornments.Remove(textView);
        }
    }
}
