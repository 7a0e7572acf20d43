using System;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.OLE.Interop;
using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.Text.Editor;
using Weltetra.TaldeRa.Tagging.Core.VisualStudio;
using Microsoft.VisualStudio.Language.Intellisense;
using System.Runtime.InteropServices;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Text.Classification;
using Microsoft.VisualStudio.Text.Operations;
using Weltetra.TaldeRa.Tagging.Core;

namespace Weltetra.TaldeRa.Tagging.VsExtension
{
	/// <summary>
	/// Completion command handler in order to know when the completion session shall be opened.
	/// </summary>
	public class CompletionCommandTarget : IOleCommandTarget
	{
		//Constants and Fields
		private IWpfTextView mTextView;
		private ICompletionBroker mCompletionBroker;
		private SVsServiceProvider mServiceProvider;

		private IClassifier mClassifier;
		private ITextStructureNavigator mStructureNavigator;

		private ICompletionSession mSession;

		//Properties
		internal IOleCommandTarget NextCommandTarget { get; set; }

		//Constructors
		public CompletionCommandTarget(IWpfTextView textView, ICompletionBroker completionBroker, SVsServiceProvider serviceProvider, IClassifier classifier, ITextStructureNavigator structureNavigator)
		{
			mTextView = textView;
			mCompletionBroker = completionBroker;
			mServiceProvider = serviceProvider;
			mClassifier = classifier;
			mStructureNavigator = structureNavigator;
		}

		//Interface Implementations
		public int QueryStatus(ref Guid pguidCmdGroup, uint cCmds, OLECMD[] prgCmds, IntPtr pCmdText)
		{
			return NextCommandTarget.QueryStatus(ref pguidCmdGroup, cCmds, prgCmds, pCmdText);
		}
		public int Exec(ref Guid pguidCmdGroup, uint nCmdID, uint nCmdexecopt, IntPtr pvaIn, IntPtr pvaOut)
		{
			// Commands are passed through untouched during automation, for commands outside
			// VSStd2K, and while no tag profile is active.
			if (!VsShellUtilities.IsInAutomationFunction(mServiceProvider) && 
				pguidCmdGroup == VSConstants.VSStd2K && 
				TagProfileManager.Instance.ActiveTagProfile != null)
			{
				//...determine position in smart tag
				var inTagCommentPos = GetInTagCommentPosition();
				if (inTagCommentPos != InTagCommentPosition.NotInTagComment)
				{
					//...determine input character
					char input = nCmdID == (uint)VSConstants.VSStd2KCmdID.TYPECHAR
						? (char)(ushort)Marshal.GetObjectForNativeVariant(pvaIn)
						: char.MinValue;

					if (nCmdID == (uint)VSConstants.VSStd2KCmdID.SHOWMEMBERLIST)
					{
						//...trigger completion on explicit request
						TriggerCompletion();
						return VSConstants.S_OK;
					}
					else if (input == '#' && inTagCommentPos == InTagCommentPosition.InText)
					{
						//...perform editor command
						NextCommandTarget.Exec(ref pguidCmdGroup, nCmdID, nCmdexecopt, pvaIn, pvaOut);
						//...trigger completion
						TriggerCompletion();
						return VSConstants.S_OK;
					}
					else if ((input == '(' && inTagCommentPos == InTagCommentPosition.InText) ||
							 (input == ')' && inTagCommentPos == InTagCommentPosition.InAttributeValue))
					{
						//...close session
						EndCompletion();

						//...perform editor command
						NextCommandTarget.Exec(ref pguidCmdGroup, nCmdID, nCmdexecopt, pvaIn, pvaOut);

						//...attribute's type ends => we can trigger completion again
						//   ("(" means, that attribute's type begins)
						if (GetInTagCommentPosition() == InTagCommentPosition.InAttributeValue)
						{
							TriggerCompletion();
						}

						return VSConstants.S_OK;
					}
					else if (mSession != null &&
						input == ':' && 
						(inTagCommentPos == InTagCommentPosition.AtTagType ||
						 inTagCommentPos == InTagCommentPosition.AtBeginning))
					{
						//...close session
						EndCompletion();

						//...perform editor command
						NextCommandTarget.Exec(ref pguidCmdGroup, nCmdID, nCmdexecopt, pvaIn, pvaOut);

						return VSConstants.S_OK;
					}
					else if (mSession != null &&
						(nCmdID == (uint)VSConstants.VSStd2KCmdID.RETURN ||
						 nCmdID == (uint)VSConstants.VSStd2KCmdID.TAB ||
						 char.IsWhiteSpace(input)))
					{
						//...end session; the key reaches the editor too unless it committed an item
						//   (a typed white space always does)
						bool isSelected = mSession.SelectedCompletionSet.SelectionStatus.IsSelected;
						EndCompletion();

						if (isSelected && !char.IsWhiteSpace(input))
							return VSConstants.S_OK;
					}
					
					// "|" is swallowed here, never passed to the editor, so the typed character
					// itself is not inserted; only EnsureTagId may change the buffer.
					if (input == '|' &&
						(inTagCommentPos == InTagCommentPosition.InText ||
						 inTagCommentPos == InTagCommentPosition.InAttributeValue))
					{
						//...ensure that tagId exists in comment
						EnsureTagId();
						return VSConstants.S_OK;
					}
					else if (mSession != null &&
						(Char.IsLetterOrDigit(input) ||
						 nCmdID == (uint)VSConstants.VSStd2KCmdID.BACKSPACE ||
						 nCmdID == (uint)VSConstants.VSStd2KCmdID.DELETE))
					{
						//...perform editor command
						NextCommandTarget.Exec(ref pguidCmdGroup, nCmdID, nCmdexecopt, pvaIn, pvaOut);
						//...filter the completion list
						if (mSession != null)
							mSession.Filter();
						
						return VSConstants.S_OK;
					}
				}
			}
			//...perform editor command
			return NextCommandTarget.Exec(ref pguidCmdGroup, nCmdID, nCmdexecopt, pvaIn, pvaOut);
		}

		//Methods
		private InTagCommentPosition GetInTagCommentPosition()
		{
			//...GetInTagCommentPosition() logic is 
			//   independent on any context / option
			//   => can be called statically
			TagType tagType;
			TagAttributeInfo tagAttribute;
			return TagHelper.GetInTagCommentPosition(mTextView, mClassifier, mStructureNavigator, out tagType, out tagAttribute);
		}
		private void TriggerCompletion()
		{
			// Only one session at a time; a second trigger while a list is open is ignored, and
			// the field is cleared only by the Dismissed handler.
			if (mSession == null)
			{
				//...create and start completion session
				SnapshotPoint? caretPoint = TagHelper.GetCaretPoint(mTextView);
				if (caretPoint.HasValue)
				{
					mSession = mCompletionBroker.CreateCompletionSession(
						mTextView,
						caretPoint.Value.Snapshot.CreateTrackingPoint(caretPoint.Value.Position, PointTrackingMode.Positive),
						true
						);

					//...following event subscription ensures that stale completion sessions are not still in use
					mSession.Dismissed += mSession_Dismissed;

					mSession.Start();

					//...filter the completion list
					if (mSession != null) 
						mSession.Filter();
				}
			}
		}
		private void EndCompletion()
		{
			if (mSession != null)
			{
				// Commit only when an item is actually selected; otherwise the session is
				// dismissed so that no unchosen text is inserted.
				if (mSession.SelectedCompletionSet.SelectionStatus.IsSelected)
				{
					//...insert completion to the tag comment
					mSession.Commit();
				}
				else
				{
					//...dismiss the session
					mSession.Dismiss();
				}    
			}
		}
		private void EnsureTagId()
		{
			//...check whether tag/tagBlock comment contains "|" prefix
			SnapshotPoint? caretPoint = TagHelper.GetCaretPoint(mTextView);
			if (caretPoint.HasValue)
			{
				var caretLine = caretPoint.Value.GetContainingLine();
				var lineText = caretLine.GetText();
				// Only the caret's line is searched, so a "|" on another line of a multi-line
				// comment does not count.
				if (lineText.IndexOf('|') == -1)
				{
					//...insert tagId
					var edit = mTextView.TextBuffer.CreateEdit();
					try
					{
						// Example: for a 12-character line whose text ends with two spaces,
						// insertPos is line.Start + 10 and the replaced length is 2, so the id
						// string replaces the trailing whitespace.
						int insertPos = GetLineEndBeforeTrailingWhitespaces(caretLine, lineText);
						edit.Replace(insertPos, caretLine.End.Position - insertPos, TagCommentHelper.CreateTagIdString(appendLeadingSpace: true));
						edit.Apply();
					}
					finally
					{
						if (edit != null)
							edit.Dispose();
					}
				}
			}
		}
		private int GetLineEndBeforeTrailingWhitespaces(ITextSnapshotLine line, string lineText)
		{
			for (int i = lineText.Length - 1; i >= 0; i--)
			{
				if (!char.IsWhiteSpace(lineText[i]))
				{
					return line.Start + i + 1;
				}
			}
			// Also reached when the line holds only whitespace, not just when it is empty.
			throw new InvalidOperationException("lineText is empty");
		}

		//Event Handlers
		private void mSession_Dismissed(object sender, EventArgs e)
		{
			//...clean-up old session
			this.mSession.Dismissed -= mSession_Dismissed;
			// Clearing the field lets the next trigger create a new session instead of reusing a
			// dismissed one.
			this.mSession = null;
		}
	}
}
