/*
 * Hooks tag completion into each primary-document view of text content. For every such view it
 * builds one CompletionCommandTarget from the imported completion broker and service provider,
 * plus a classifier and structure navigator for the view's buffer. It then inserts that handler
 * into the view's command filter chain. The handler keeps the next target returned by that call,
 * so commands it does not consume pass on down the chain.
 */
using Microsoft.VisualStudio.Editor;
using Microsoft.VisualStudio.Language.Intellisense;
using Microsoft.VisualStudio.OLE.Interop;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.Text.Classification;
using Microsoft.VisualStudio.Text.Editor;
using Microsoft.VisualStudio.Text.Operations;
using Microsoft.VisualStudio.TextManager.Interop;
using Microsoft.VisualStudio.Utilities;
using System.ComponentModel.Composition;
using Weltetra.TaldeRa.Tagging.Core.VisualStudio;
using Weltetra.TaldeRa.Tagging.Core;

namespace Weltetra.TaldeRa.Tagging.VsExtension
{
	/// <summary>
	/// Command target provider in order to set-up completion command handler; 
	/// completion command handler Exec() method handles command for opening the completion session.
	/// </summary>
	[Export(typeof(IVsTextViewCreationListener))]
	[Name("tag completion command target")]
	[ContentType("text")]
	[TextViewRole(PredefinedTextViewRoles.PrimaryDocument)]
	public class CompletionCommandTargetProvider : IVsTextViewCreationListener
	{
		//Constants and Fields
		[Import]
		private IVsEditorAdaptersFactoryService mEditorAdaptersFactory;
		[Import]
		private ICompletionBroker mCompletionBroker;
		[Import]
		private SVsServiceProvider mServiceProvider;
		[Import]
		private IClassifierAggregatorService mClassifierAggregator;
		[Import]
		private ITextStructureNavigatorSelectorService mStructureNavigatorSelector;
		
		//Methods
		public void VsTextViewCreated(IVsTextView textViewAdapter)
		{
			IWpfTextView textView = mEditorAdaptersFactory.GetWpfTextView(textViewAdapter);
			// Adapters with no WPF text view behind them get no handler.
			if (textView != null)
			{
				var classifier = mClassifierAggregator.GetClassifier(textView.TextBuffer);
				var structureNavigator = mStructureNavigatorSelector.GetTextStructureNavigator(textView.TextBuffer);

				// Keying the singleton by CompletionCommandTarget makes the factory run at most
				// once per view, so no second filter is added for the same view.
				textView.Properties.GetOrCreateSingletonProperty<CompletionCommandTarget>(
					() =>
					{
						var completionCommandHandler = new CompletionCommandTarget(textView, 
							mCompletionBroker, 
							mServiceProvider, 
							classifier, 
							structureNavigator);

						IOleCommandTarget next;
						textViewAdapter.AddCommandFilter(completionCommandHandler, out next);
						// The handler's QueryStatus and Exec forward to NextCommandTarget without
						// a null check, so it is assigned here, straight after registration.
						completionCommandHandler.NextCommandTarget = next;

						return completionCommandHandler;
					}
				);
			}
		}
	}
}
