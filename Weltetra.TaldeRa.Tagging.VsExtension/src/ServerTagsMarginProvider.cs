/*
 * Supplies a margin in the right margin container, ordered before the right control margin, for
 * primary-document views of text content. A margin is built only when the view's buffer has a
 * DocumentManager whose file path is among DocumentAstRcsFactory's open documents. That margin
 * gets a view model holding the manager and the view as its DataContext. Otherwise null is
 * returned, and the view gets no margin from this provider.
 */
using Microsoft.VisualStudio.Text.Editor;
using Microsoft.VisualStudio.Utilities;
using System.ComponentModel.Composition;
using Weltetra.TaldeRa.Tagging.Core.VisualStudio;

namespace Weltetra.TaldeRa.Tagging.VsExtension
{
    [Export(typeof(IWpfTextViewMarginProvider))]
    [Name("ServerTagsMargin")]
    [Order(Before = PredefinedMarginNames.RightControl)]
    [MarginContainer(PredefinedMarginNames.Right)]
    [ContentType("text")]
    [TextViewRole(PredefinedTextViewRoles.PrimaryDocument)]
    public class ServerTagsMarginProvider : IWpfTextViewMarginProvider
    {
        public IWpfTextViewMargin CreateMargin(IWpfTextViewHost wpfTextViewHost, IWpfTextViewMargin marginContainer)
        {
            DocumentManager documentManager = DocumentManagerProvider.TryGetDocumentManager(wpfTextViewHost.TextView.TextBuffer);
            if (documentManager != null)
            {
                if (DocumentAstRcsFactory.Instance.OpenDocuments.ContainsKey(documentManager.Document.FilePath))
                {
                    ServerTagsMargin tagsMargin = new ServerTagsMargin();
                    ServerTagsMarginViewModel viewModel = new ServerTagsMarginViewModel(documentManager, wpfTextViewHost.TextView);
                    tagsMargin.DataContext = viewModel;
                    return tagsMargin;
                }
            }
            return null;
        }

    }
}
