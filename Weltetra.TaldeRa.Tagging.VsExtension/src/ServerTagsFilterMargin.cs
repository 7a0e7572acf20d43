/*
 * Supplies a bottom margin, ordered before the bottom control, for primary-document views of text
 * content, but only when the buffer's document is open in the factory. It also defines a view
 * model for one server tag type's filter switch. Toggling that switch raises both an
 * IsActiveChanged event and a property-change notification.
 */
namespace Weltetra.TaldeRa.Tagging.VsExtension {
    using Weltetra.TaldeRa.Core;
    using Weltetra.TaldeRa.Core.Wpf;
    using Weltetra.TaldeRa.Tagging.Core;
    using Weltetra.TaldeRa.Tagging.Core.VisualStudio;
    using Microsoft.VisualStudio.Text.Editor;
    using Microsoft.VisualStudio.Utilities;
    using System;
    using System.ComponentModel.Composition;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;

    [Export(typeof(IWpfTextViewMarginProvider))]
    [Name("ServerTagsFilterMargin")]
    [Order(Before = "BottomControl")]
    [MarginContainer("Bottom")]
    [ContentType("text")]
    [TextViewRole("PRIMARYDOCUMENT")]
    public class ServerTagsFilterMarginProvider : IWpfTextViewMarginProvider {
        /// <summary>
        /// Returns null when the buffer has no document manager or its file path is not in
        /// OpenDocuments, so that view gets no margin.
        /// </summary>
        public IWpfTextViewMargin CreateMargin(IWpfTextViewHost wpfTextViewHost, IWpfTextViewMargin marginContainer) {
            DocumentManager documentManager = DocumentManagerProvider.TryGetDocumentManager(wpfTextViewHost.TextView.TextBuffer);

            if (documentManager != null && DocumentAstRcsFactory.Instance.OpenDocuments.ContainsKey(documentManager.Document.FilePath)) {
                return new ServerTagsFilterMargin(documentManager);
            } else {
                return null;
            }
        }
    }

    public class ServerTagTypeFilterItem : WpfViewModel {
        public event Action IsActiveChanged;

        /// <summary>
        /// Starts true, so every server tag type is shown until it is switched off.
        /// </summary>
        private bool mIsActive = true;
        public string ServerTagTypeDisplayName { get; private set; }
        public bool IsActive {
            get { return mIsActive; }
            set {
                // Assigning the current value changes nothing and raises no notifications.
                if (mIsActive != value) {
                    mIsActive = value;

                    // The plain event fires before the property-change notification, so event
                    // listeners see the new value first.
                    EventHelper.RaiseEvent(IsActiveChanged);
                    RaisePropertyChanged(() => IsActive);
                }
            }
        }

        public ServerTagTypeFilterItem(string serverTagTypeDisplayName) {
            this.ServerTagTypeDisplayName = serverTagTypeDisplayName;
        }
    }
}
