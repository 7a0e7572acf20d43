/*
 * Exported through MEF as a completion source provider for the 'text' content type, so the editor
 * calls TryCreateCompletionSource for each such buffer. It gets that buffer's word navigator and
 * aggregated classifier from the imported services and passes both, with the buffer, to a new
 * CompletionSource.
 */
using Microsoft.VisualStudio.Language.Intellisense;
using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.Text.Classification;
using Microsoft.VisualStudio.Text.Operations;
using Microsoft.VisualStudio.Utilities;
using System.ComponentModel.Composition;

namespace Weltetra.TaldeRa.Tagging.VsExtension
{
    [Export(typeof(ICompletionSourceProvider))]
    [ContentType("text")]
    [Name("tags completion")]
    public class CompletionSourceProvider : ICompletionSourceProvider
    {
        [Import]
        ITextStructureNavigatorSelectorService mStructureNavigatorSelector;
        [Import]
        IClassifierAggregatorService mClassifierAggregator;

        public ICompletionSource TryCreateCompletionSource(ITextBuffer textBuffer)
        {
            ITextStructureNavigator navigator = mStructureNavigatorSelector.GetTextStructureNavigator(textBuffer);
            IClassifier classifier = mClassifierAggregator.GetClassifier(textBuffer);

            return new CompletionSource(textBuffer, navigator, classifier);
        }
    }
}
