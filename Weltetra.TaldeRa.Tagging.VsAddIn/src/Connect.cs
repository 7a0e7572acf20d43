using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using Weltetra.TaldeRa.Core;
using Weltetra.TaldeRa.Tagging.Core;
using Weltetra.TaldeRa.Tagging.Core.VisualStudio;
using CommandBarButton = Microsoft.VisualStudio.CommandBars.CommandBarButton;
using EnvDTE;
using EnvDTE80;
using Extensibility;
using Weltetra.TaldeRa.Tagging.VsAddIn;
using Microsoft.VisualStudio.CommandBars;
using MessageBox = System.Windows.MessageBox;

namespace Weltetra.TaldeRa.Tagging.VsAddIn
{
	/// <summary>The object for implementing an Add-in.</summary>
	public partial class Connect : IDTExtensibility2
	{
		/// <summary>
		/// Looked up by name, so an existing pane with this title is reused rather than duplicated.
		/// </summary>
		private const string mErrorOutputWindowPaneName = "Tag Errors";

		/// <summary>
		/// Every menu control registered here is deleted in Clear, so added controls do not remain
		/// after the add-in unloads.
		/// </summary>
		private readonly List<CommandBarControl> mControlsToAutoDelete = new List<CommandBarControl>();
		private CommandBarPopup mAddTagSubMenu;
		private OutputWindowPane mErrorOutputWindowPane;
		private readonly Dictionary<CommandBarControl, TagType> mTagTypesByAddTagItem = new Dictionary<CommandBarControl, TagType>();

		private OutputWindowPane ErrorOutputWindowPane
		{
			get
			{
				if (mErrorOutputWindowPane == null)
				{
					var outputWindowPanes = mDte.ToolWindows.OutputWindow.OutputWindowPanes;
					// Created lazily on first use and then cached for the add-in's lifetime.
					mErrorOutputWindowPane = outputWindowPanes.Cast<OutputWindowPane>()
						.FirstOrDefault(pane => pane.Name == mErrorOutputWindowPaneName) ?? outputWindowPanes.Add(mErrorOutputWindowPaneName);
				}

				return mErrorOutputWindowPane;
			}
		}

		/// <summary>Implements the constructor for the Add-in object. Place your initialization code within this method.</summary>
		public Connect()
		{
		}

		/// <summary>Implements the OnConnection method of the IDTExtensibility2 interface. Receives notification that the Add-in is being loaded.</summary>
		/// <param name="application">Root object of the host application.</param>
		/// <param name="connectMode">Describes how the Add-in is being loaded.</param>
		/// <param name="addInInst">Object representing this Add-in.</param>
		/// <param name="custom"></param>
		/// <seealso class="IDTExtensibility2" />
		public void OnConnection(object application, ext_ConnectMode connectMode, object addInInst, ref Array custom)
		{
			mDte = (DTE2)application;
			// When loaded at host startup, Initialize runs from OnStartupComplete instead. Running
			// it in both places would add the menus twice.
			if (connectMode == ext_ConnectMode.ext_cm_AfterStartup)
			{
				Initialize();
			}
		}

		/// <summary>Implements the OnStartupComplete method of the IDTExtensibility2 interface. Receives notification that the host application has completed loading.</summary>
		/// <param name="custom"></param>
		/// <seealso class="IDTExtensibility2" />
		public void OnStartupComplete(ref Array custom)
		{
			Initialize();
		}

		/// <summary>Implements the OnDisconnection method of the IDTExtensibility2 interface. Receives notification that the Add-in is being unloaded.</summary>
		/// <param name="disconnectMode">Describes how the Add-in is being unloaded.</param>
		/// <param name="custom"></param>
		/// <seealso class="IDTExtensibility2" />
		public void OnDisconnection(ext_DisconnectMode disconnectMode, ref Array custom)
		{
			// Menus are removed only when the user unloads the add-in or the host shuts down.
			if (disconnectMode == ext_DisconnectMode.ext_dm_UserClosed ||
				disconnectMode == ext_DisconnectMode.ext_dm_HostShutdown)
			{
				Clear();
			}
		}

		private void Initialize()
		{
			TagLogger.Ensure(mDte);

			AddMainMenuItems();
			AddEditorContextMenuItems();
			// Unsubscribed in Clear, so repeated Initialize/Clear cycles do not stack up handlers.
			TagProfileManager.Instance.ActiveTagProfileChanged += TagProfileManager_ActiveTagProfileChanged;
		}

		private void Clear()
		{
			DeleteRegisteredControls();
			mAddTagSubMenu = null;
			mTagTypesByAddTagItem.Clear();
			TagProfileManager.Instance.ActiveTagProfileChanged -= TagProfileManager_ActiveTagProfileChanged;
		}

		private void tagSettingsButton_Click(CommandBarButton sender, ref bool cancelDefault)
		{
			var tagSettingDialog = new TagSettingsDialog { Owner = Application.Current.MainWindow };
			tagSettingDialog.ShowDialog();
		}

		private void findErrorsInSlnButton_Click(Microsoft.VisualStudio.CommandBars.CommandBarButton sender, ref bool cancelDefault)
		{
			FindTagErrorsInSlnAsync();
		}

		/// <summary>
		/// Is async void because it is started from a button click, so it catches every exception
		/// itself. The finally block always resets the status bar.
		/// </summary>
		private async void FindTagErrorsInSlnAsync()
		{
			if (mDte.Solution == null || mDte.Solution.IsOpen == false)
			{
				MessageBox.Show(Application.Current.MainWindow, 
					"There is no solution open!", "No solution", MessageBoxButton.OK, MessageBoxImage.Hand);
				return;
			}
			if (TagProfileManager.Instance.ActiveTagProfile == null)
			{
				MessageBox.Show(Application.Current.MainWindow, 
					"There is no profile selected! Please select a tag profile first.", "No profile", MessageBoxButton.OK, MessageBoxImage.Hand);
				return;
			}

			try
			{
				mDte.StatusBar.Animate(true, EnvDTE.vsStatusAnimation.vsStatusAnimationFind);
				mDte.StatusBar.Text = "Searching the solution for tag errors...";
				// The readers are created on the calling thread, since they walk DTE project items
				// and may copy open editor buffers. Only the parsing is moved to the thread pool.
				var documentTagReaders = CreateDocumentTagReaders();
				await Task.Run(() => Parallel.ForEach(documentTagReaders, documentTagReader => { documentTagReader.ReadDocument(); }));

				// The pane is cleared and written only after all readers have finished, so the
				// output shows the errors of this run only.
				ErrorOutputWindowPane.Clear();
				foreach (var documentTagReader in documentTagReaders)
				{
					if (documentTagReader.TagErrors != null)
					{
						foreach (var tagError in documentTagReader.TagErrors)
						{
							// The parser gives zero-based positions, and the pane shows them
							// one-based. For example Line 4 and Column 0 print as "(5, 1)".
							ErrorOutputWindowPane.OutputString(string.Format("{0}({1}, {2}): {3}\n",
								documentTagReader.FileName, tagError.Line + 1, tagError.Column + 1, tagError.Message));
						}
					}
				}
				ErrorOutputWindowPane.Activate();
				// Brings the Output tool window to the front with the tag error pane selected.
				mDte.ToolWindows.OutputWindow.Parent.Activate();
			}
			catch (Exception ex)
			{
				TagLogger.Instance.DisplayAndWriteError("There was an error while searching the solution for tag errors.", ex);
			}
			finally
			{
				mDte.StatusBar.Animate(false, EnvDTE.vsStatusAnimation.vsStatusAnimationFind);
				mDte.StatusBar.Clear();
			}
		}

		private IEnumerable<DocumentTagReader> CreateDocumentTagReaders()
		{
			var documentTagReaders = new List<DocumentTagReader>();
			foreach (Project project in mDte.Solution.Projects)
			{
				CreateDocumentTagReaders(project.ProjectItems, documentTagReaders);
			}
			return documentTagReaders;
		}

		private void CreateDocumentTagReaders(ProjectItems projectItems, List<DocumentTagReader> documentTagReaders)
		{
			if (projectItems != null)
			{
				foreach (ProjectItem projectItem in projectItems)
				{
					// Solution folders and nested projects expose their contents through
					// SubProject, so the walk goes into them instead of reading the item itself.
					if (projectItem.SubProject != null)
					{
						CreateDocumentTagReaders(projectItem.SubProject.ProjectItems, documentTagReaders);
					}
					else
					{
						var projectItemTagReader = DocumentTagReader.TryCreate(projectItem);
						if (projectItemTagReader != null)
							documentTagReaders.Add(projectItemTagReader);
						// Project items can have children, such as dependent files under a parent
						// file, so each item's children are searched too.
						CreateDocumentTagReaders(projectItem.ProjectItems, documentTagReaders);
					}
				}
			}
		}

		private void TagProfileManager_ActiveTagProfileChanged()
		{
			UpdateAddTagItems();
		}

		private void addTagItem_Click(Microsoft.VisualStudio.CommandBars.CommandBarButton control, ref bool cancelDefault)
		{
			var commentProcessor = TryGetCommentProcessor();
			if (commentProcessor == null)
			{
				MessageBox.Show(Application.Current.MainWindow, 
					"There is no comment format for this document.\n\n" +
					"Try:\n" +
					"    - try again later\n" +
					"    - make sure that the connection to the tag profiles service is configured properly\n" +
					"    - make sure that there exists a comment format for this type of document",
					"No comment format", MessageBoxButton.OK, MessageBoxImage.Hand);
				return;
			}

			// Each menu button maps to a tag type through this dictionary.
			var tagType = mTagTypesByAddTagItem[control];
			var textSelection = GetTextSelection();
			// For a selection on a single line, the tags go around the cursor's line. An empty
			// selection on a blank line gets one self-contained tag there. Otherwise a start tag
			// goes above the line and no end tag is added.
			if (textSelection.TopPoint.Line == textSelection.BottomPoint.Line)
			{
				var linePoint = textSelection.ActivePoint.CreateEditPoint();
				var lineEndPoint = textSelection.ActivePoint.CreateEditPoint();
				lineEndPoint.EndOfLine();
				// insert an enclosed tag if there is no non-whitespace content on the line
				if (textSelection.IsEmpty && string.IsNullOrWhiteSpace(linePoint.GetText(lineEndPoint)))
				{
					linePoint.Insert(TagCommentHelper.CreateTagEnclosedInComment(tagType, TagCommentHelper.CreateTagIdString(false), commentProcessor));
					return;
				}
				InsertStartTagAbove(linePoint, tagType, TagCommentHelper.CreateTagIdString(false), commentProcessor);
			}
			else
			{
				// The start and end tags share one id so that the parser can pair them.
				var tagIdString = TagCommentHelper.CreateTagIdString(false);
				InsertStartTagAbove(textSelection.TopPoint.CreateEditPoint(), tagType, tagIdString, commentProcessor);
				// The start tag is inserted first, which shifts the text down by one line.
				// BottomPoint is a live text point, so it still marks the end of the selection.
				InsertEndTagBelow(textSelection.BottomPoint.CreateEditPoint(), tagType, tagIdString, commentProcessor);
			}
		}

		/// <summary>
		/// Depends on the active document's extension. It returns null when the extension is blank
		/// or no processor manager is available.
		/// </summary>
		private ILineCommentProcessor TryGetCommentProcessor()
		{
			var extension = PathHelper.GetExtensionWithoutDot(mDte.ActiveDocument.FullName);
			if (string.IsNullOrWhiteSpace(extension) == false &&
			    LineCommentProcessorVsManager.Instance != null)
			{
				return LineCommentProcessorVsManager.Instance.LineCommentProcessorManager.TryGetProcessor(extension);
			}

			return null;
		}

		/// <summary>
		/// Takes the point on the beginning of the line under which the start tag is to be inserted.
		/// </summary>
		private void InsertStartTagAbove(EditPoint linePoint, TagType tagType, string tagIdString, ILineCommentProcessor commentProcessor)
		{
			linePoint.StartOfLine();
			linePoint.Insert(TagCommentHelper.CreateTagEnclosedInComment(tagType, tagIdString, commentProcessor) + Environment.NewLine);
			// Moves back onto the line just inserted so that SmartFormat indents the tag like the
			// code below it.
			linePoint.LineUp();
			linePoint.SmartFormat(linePoint);
		}

		/// <summary>
		/// Takes the point on the end of the line over which the end tag is to be inserted.
		/// </summary>
		private void InsertEndTagBelow(EditPoint linePoint, TagType tagType, string tagIdString, ILineCommentProcessor commentProcessor)
		{
			linePoint.EndOfLine();
			linePoint.Insert(Environment.NewLine + TagCommentHelper.CreateEndTagEnclosedInComment(tagType, tagIdString, commentProcessor));
			linePoint.SmartFormat(linePoint);
		}

		private void viewServerTagsInWorkspaceButton_Click(Microsoft.VisualStudio.CommandBars.CommandBarButton ctrl, ref bool cancelDefault)
		{
			ViewServerTagsAsync(DocumentVersion.Workspace);
		}

		private void viewServerTagsInLatestButton_Click(Microsoft.VisualStudio.CommandBars.CommandBarButton ctrl, ref bool cancelDefault)
		{
			ViewServerTagsAsync(DocumentVersion.LatestImported);
		}

		/// <summary>
		/// Is async void because it is called from click handlers, so it catches and displays every
		/// failure itself. A false result or a blank path is reported as the version not being on
		/// the server.
		/// </summary>
		private async void ViewServerTagsAsync(DocumentVersion documentVersion)
		{
			var documentPath = mDte.ActiveDocument.FullName;
			try
			{
				var wasOpened = string.IsNullOrWhiteSpace(documentPath) == false &&
					await DocumentAstRcsFactory.Instance.TryOpenDocumentAsync(documentPath, documentVersion, mDte);
				if (wasOpened == false)
					MessageBox.Show(Application.Current.MainWindow,
						"The requested version of the document is not present in AST RCS.", "Not in AST RCS",
						MessageBoxButton.OK, MessageBoxImage.Hand);
			}
			catch (Exception ex)
			{
				TagLogger.Instance.DisplayAndWriteError(string.Format("Cannot view server tags for document '{0}'.", documentPath), ex);
			}
		}

		#region Boilerplate

		private void RegisterForAutoDelete(CommandBarControl control)
		{
			mControlsToAutoDelete.Add(control);
		}

		private void DeleteRegisteredControls()
		{
			foreach (var control in mControlsToAutoDelete)
			{
				control.Delete(true);
			}
			mControlsToAutoDelete.Clear();
		}

		/// <summary>
		/// Returns null for documents that are not text documents.
		/// </summary>
		private TextSelection GetTextSelection()
		{
			var textDocument = mDte.ActiveDocument.Object("") as TextDocument;
			return textDocument != null ? textDocument.Selection : null;
		}

		/// <summary>Implements the OnAddInsUpdate method of the IDTExtensibility2 interface. Receives notification when the collection of Add-ins has changed.</summary>
		/// <param name="custom"></param>
		/// <seealso class="IDTExtensibility2" />		
		public void OnAddInsUpdate(ref Array custom)
		{
		}

		/// <summary>Implements the OnBeginShutdown method of the IDTExtensibility2 interface. Receives notification that the host application is being unloaded.</summary>
		/// <param name="custom"></param>
		/// <seealso class="IDTExtensibility2" />
		public void OnBeginShutdown(ref Array custom)
		{
		}

		#endregion
	}
}
