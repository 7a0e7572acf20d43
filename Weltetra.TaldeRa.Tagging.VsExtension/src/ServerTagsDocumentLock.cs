/*
 * When an editor view opens on a primary C#, C/C++ or JScript document, this looks up the buffer's
 * DocumentManager. If that manager's file path is among DocumentAstRcsFactory's open documents,
 * the whole buffer is made read-only.
 */
using Weltetra.TaldeRa.Tagging.Core.VisualStudio;
using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.Text.Editor;
using Microsoft.VisualStudio.Utilities;
using System;
using System.ComponentModel.Composition;

namespace Weltetra.TaldeRa.Tagging.VsExtension
{
    [TextViewRole(PredefinedTextViewRoles.PrimaryDocument)]
    [Export(typeof(IWpfTextViewCreationListener))]
    [ContentType("CSharp")]
    [ContentType("C/C++")]
    [ContentType("JScript")]
    public class ServerTagsDocumentLock : IWpfTextViewCreationListener
    {
        public void TextViewCreated(IWpfTextView textView)
        {
            DocumentManager documentManager = DocumentManagerProvider.TryGetDocumentManager(textView.TextBuffer);
            if (documentManager != null
                && DocumentAstRcsFactory.Instance.OpenDocuments.ContainsKey(documentManager.Document.FilePath))
            {
                using (var roRegion = textView.TextBuffer.CreateReadOnlyRegionEdit())
                {
                    // The region spans the snapshot's full length at view creation. EdgeInclusive
                    // tracking with Deny insertion means text typed at either end is refused
                    // rather than landing outside the region.
                    roRegion.CreateReadOnlyRegion(new Span(0, textView.TextSnapshot.Length),
                        SpanTrackingMode.EdgeInclusive,
                        EdgeInsertionMode.Deny);
                    roRegion.Apply();
                }
            }
        }
    }
}
