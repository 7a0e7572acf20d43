/*
 * Registers the adornment layer that the dashed lines are drawn on. For primary-document views of
 * text content, it supplies a ServerTagsLinePlotter through the CreateServerTagsAdornment
 * override.
 */
using Microsoft.VisualStudio.Text.Editor;
using Microsoft.VisualStudio.Utilities;
using System.ComponentModel.Composition;
using Weltetra.TaldeRa.Tagging.Core.VisualStudio;

namespace Weltetra.TaldeRa.Tagging.VsExtension
{
    [TextViewRole(PredefinedTextViewRoles.PrimaryDocument)]
    [Export(typeof(IWpfTextViewCreationListener))]
    [ContentType("text")]
    public class ServerTagsLinePlotterProvider : ServerTagsAdornmentProvider
    {
        public const string AdornmentLayerName = "Weltetra.TaldeRa.Tagging.VsExtension.LineAdornmentLayer";
        /// <summary>
        /// The layer is exported through this field and ordered after selection highlighting but
        /// before Text, so the lines sit beneath the text. Its name must match AdornmentLayerName,
        /// which the plotter hands to its base.
        /// </summary>
        [Microsoft.VisualStudio.Utilities.Order(After = "SelectionAndProvisionHighlight", Before = "Text")]
        [Microsoft.VisualStudio.Text.Editor.TextViewRole(Microsoft.VisualStudio.Text.Editor.PredefinedTextViewRoles.PrimaryDocument)]
        [Export(typeof(AdornmentLayerDefinition))]
        [Name(AdornmentLayerName)]
        public AdornmentLayerDefinition AdornmentLayerDefinition;

        protected override ServerTagsAdornment CreateServerTagsAdornment(IWpfTextView textView, DocumentManager documentManager)
        {
            return new ServerTagsLinePlotter(textView, documentManager);
        }
    }
}
