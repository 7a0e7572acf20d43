/*
 * Holds the DocumentManager and text view that a tags margin binds to; ServerTagsMarginProvider
 * sets it as the margin's DataContext. Both values are fixed at construction, without null checks.
 */
using Weltetra.TaldeRa.Tagging.Core.VisualStudio;
using ITMaintenance.Driver.InformationTags;
using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.Text.Editor;

namespace Weltetra.TaldeRa.Tagging.VsExtension
{
    public class ServerTagsMarginViewModel
    {
        public DocumentManager DocumentManager { get; private set; }
        public IWpfTextView TextView { get; private set; }

        public ServerTagsMarginViewModel(DocumentManager documentManager, IWpfTextView textView)
        {
            DocumentManager = documentManager;
            TextView = textView;
        }
    }
}
