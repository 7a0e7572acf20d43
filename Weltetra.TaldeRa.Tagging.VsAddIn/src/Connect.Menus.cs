using EnvDTE80;
using Microsoft.VisualStudio.CommandBars;
using Weltetra.TaldeRa.Tagging.Core.VisualStudio;

namespace Weltetra.TaldeRa.Tagging.VsAddIn
{
	public partial class Connect
	{
		/// <summary>
		/// The host's root automation object, set in OnConnection.
		/// </summary>
		private DTE2 mDte;

		/// <summary>
		/// Adds a Tagging menu to the main menu bar with the tag settings and the solution-wide tag
		/// error search. The controls are temporary, so the host does not keep them after it closes.
		/// </summary>
		private void AddMainMenuItems()
		{
			var menuBar = ((CommandBars)mDte.CommandBars)["MenuBar"];
			var taggingMenu = (CommandBarPopup)menuBar.Controls.Add(MsoControlType.msoControlPopup, Temporary: true);
			taggingMenu.Caption = "Tagging";
			// The buttons are registered before their menu, so they are deleted before it.
			RegisterForAutoDelete(AddButton(taggingMenu.Controls, "Tag Settings...", tagSettingsButton_Click));
			RegisterForAutoDelete(AddButton(taggingMenu.Controls, "Find Tag Errors in Solution", findErrorsInSlnButton_Click));
			RegisterForAutoDelete(taggingMenu);
		}

		/// <summary>
		/// Adds the Add Tag submenu (filled from the active profile) and the server tag views to the
		/// code editor's context menu, at its top.
		/// </summary>
		private void AddEditorContextMenuItems()
		{
			var codeWindowMenu = ((CommandBars)mDte.CommandBars)["Code Window"];

			mAddTagSubMenu = (CommandBarPopup)codeWindowMenu.Controls.Add(MsoControlType.msoControlPopup, Before: 1, Temporary: true);
			mAddTagSubMenu.Caption = "Add Tag";
			RegisterForAutoDelete(mAddTagSubMenu);
			UpdateAddTagItems();

			var viewServerTagsMenu = (CommandBarPopup)codeWindowMenu.Controls.Add(MsoControlType.msoControlPopup, Before: 2, Temporary: true);
			viewServerTagsMenu.Caption = "View Server Tags";
			RegisterForAutoDelete(AddButton(viewServerTagsMenu.Controls, "Workspace Version", viewServerTagsInWorkspaceButton_Click));
			RegisterForAutoDelete(AddButton(viewServerTagsMenu.Controls, "Latest Imported Version", viewServerTagsInLatestButton_Click));
			RegisterForAutoDelete(viewServerTagsMenu);
		}

		/// <summary>
		/// Replaces the Add Tag items with one per tag type of the active profile. With no active
		/// profile the submenu is empty and disabled.
		/// </summary>
		private void UpdateAddTagItems()
		{
			foreach (CommandBarButton addTagItem in mTagTypesByAddTagItem.Keys)
			{
				addTagItem.Click -= addTagItem_Click;
				addTagItem.Delete(true);
			}
			mTagTypesByAddTagItem.Clear();

			var tagProfile = TagProfileManager.Instance.ActiveTagProfile;
			mAddTagSubMenu.Enabled = tagProfile != null;
			if (tagProfile != null)
			{
				foreach (var tagType in tagProfile.TagTypesByName.Values)
				{
					var addTagItem = AddButton(mAddTagSubMenu.Controls, tagType.Name, addTagItem_Click);
					addTagItem.TooltipText = tagType.Description;
					mTagTypesByAddTagItem.Add(addTagItem, tagType);
				}
			}
		}

		private CommandBarButton AddButton(CommandBarControls controls, string caption, _CommandBarButtonEvents_ClickEventHandler clickHandler)
		{
			var button = (CommandBarButton)controls.Add(MsoControlType.msoControlButton, Temporary: true);
			button.Caption = caption;
			button.Style = MsoButtonStyle.msoButtonCaption;
			// The caller keeps the button (in the auto-delete list or the tag type map): a button
			// object that is garbage collected no longer raises its click event.
			button.Click += clickHandler;
			return button;
		}
	}
}
