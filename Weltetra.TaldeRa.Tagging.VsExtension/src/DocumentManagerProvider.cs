using Weltetra.TaldeRa.Tagging.Core.VisualStudio;
using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.Text.Editor;
using Microsoft.VisualStudio.Utilities;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Windows.Threading;

namespace Weltetra.TaldeRa.Tagging.VsExtension
{
    /// <summary>
    /// Class used for creating and managing lifetime of <see cref="DocumentManager"/> instances.
    /// </summary>
    [Export(typeof(IWpfTextViewCreationListener))]
    [ContentType("text")]
    [TextViewRole(PredefinedTextViewRoles.PrimaryDocument)]
    public partial class DocumentManagerProvider : IWpfTextViewCreationListener
    {
        #region Static

        /// <summary>
        /// Dictionary containing all managers for current <see cref="ITextBuffer"/> instances.
        /// </summary>
        private static Dictionary<ITextBuffer, DocumentManager> mDocumentManagers = new Dictionary<ITextBuffer, DocumentManager>();
        /// <summary>
        /// Dictionary containing the number of open views for each <see cref="ITextBuffer"/>.
        /// </summary>
        private static Dictionary<ITextBuffer, int> mOpenViewCounts = new Dictionary<ITextBuffer, int>();
        /// <summary>
        /// Type of dummy property added to <see cref="ITextBuffer"/> when it is closed.
        /// </summary>
        private static readonly Type mTextBufferClosedFlagType = typeof (ITextBufferClosedFlag);

        /// <summary>
        /// Try to get existing document manager for given text buffer. If no such manager exists and the text buffer is appropriate, new document manager will be created.
        /// </summary>
        /// <param name="textBuffer"><see cref="ITextBuffer"/> for which to get the document manager for.</param>
        /// <returns><see cref="DocumentManager"/> for given document if it exists or new manager for supported document; otherwise null.</returns>
        public static DocumentManager TryGetDocumentManager(ITextBuffer textBuffer)
        {
            //if the text buffer is not closed and it belongs to document, get or create a suitable document manager; otherwise null
            if (!textBuffer.Properties.ContainsProperty(mTextBufferClosedFlagType) && textBuffer.Properties.ContainsProperty(typeof(ITextDocument)))
            {
                //if no document manager exists for this text buffer, create one
                DocumentManager documentManager;
                if (!mDocumentManagers.TryGetValue(textBuffer, out documentManager))
                {
                    documentManager = new DocumentManager(textBuffer);
                    mDocumentManagers.Add(textBuffer, documentManager);
                }
                return documentManager;
            }
            else
            {
                return null;
            }
        }

        #endregion

        #region IWpfTextViewCreationListener Members

        /// <summary>
        /// Invoked when a new <see cref="IWpfTextView"/> is created. Subscribes its <see cref="ITextView.Closed"/> event.
        /// </summary>
        /// <param name="textView"><see cref="IWpfTextView"/> that was created.</param>
        public void TextViewCreated(IWpfTextView textView)
        {
            //subscribe the closed event for this view
            textView.Closed += textView_Closed;

            //count the open views for this text buffer
            int openViewCount;
            mOpenViewCounts.TryGetValue(textView.TextBuffer, out openViewCount);
            mOpenViewCounts[textView.TextBuffer] = openViewCount + 1;
        }

        #endregion

        /// <summary>
        /// Invoked when a <see cref="ITextView"/> is closed. Unsubscribes <see cref="ITextView.Closed"/> event and disposes corresponding document manager if there are no open views for <see cref="ITextBuffer"/> that its document is bound to.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments.</param>
        private void textView_Closed(object sender, EventArgs e)
        {
            //text view has closed, cast sender to ITextView
            ITextView textView = (ITextView)sender;

            //unsubscribe the closed event for this view
            textView.Closed -= textView_Closed;

            //keep the document manager while other views for this text buffer are still open
            int openViewCount;
            if (mOpenViewCounts.TryGetValue(textView.TextBuffer, out openViewCount) && openViewCount > 1)
            {
                mOpenViewCounts[textView.TextBuffer] = openViewCount - 1;
                return;
            }
            mOpenViewCounts.Remove(textView.TextBuffer);

            //mark the text buffer as closed
            if (!textView.TextBuffer.Properties.ContainsProperty(mTextBufferClosedFlagType))
            {
                textView.TextBuffer.Properties.AddProperty(mTextBufferClosedFlagType, mTextBufferClosedFlagType);
            }

            //get document manager for text buffer related to this view and if it exists, remove it from the list and dispose it
            DocumentManager documentManager;
            if (mDocumentManagers.TryGetValue(textView.TextBuffer, out documentManager))
            {
                mDocumentManagers.Remove(textView.TextBuffer);
                documentManager.Dispose();
            }
        }
    }
}
