/*
 * Provides an editor margin with one filter item per distinct runtime type among the server tags,
 * letting the user toggle which types are shown. Like the adornment, it waits for ServerTagsLoaded
 * if the tags are not available yet, handling the event once. Initialize builds a dictionary from
 * tag type to filter item and binds the items, sorted by display name, as the DataContext.
 * Toggling any item reinstalls a predicate on the shared collection view. That predicate looks up
 * each tag's type in the dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel.Composition;
using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.Text.Editor;
using Microsoft.VisualStudio.Text.Tagging;
using Microsoft.VisualStudio.Utilities;

namespace Weltetra.TaldeRa.Tagging.VsExtension
{
	/// <summary>
	/// Interaction logic for ServerTagsFilterMargin.xaml
	/// </summary>
	public partial class ServerTagsFilterMargin : UserControl, IWpfTextViewMargin
	{
		#region Public Constants

		public const string MarginName = "ServerTagsFilterMargin";

		#endregion

		#region Constructors

		public ServerTagsFilterMargin(
			DocumentManager documentManager
			)
		{
			mDocumentManager = documentManager;

			InitializeComponent();

			if (documentManager.ServerTagsManager.ServerTags != null)
			{
				Initialize();
			}
			else
			{
				mDocumentManager.ServerTagsManager.ServerTagsLoaded += ServerTagsManager_ServerTagsLoaded;
			}
		}

		#endregion

		#region IDispose Members

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(
			bool isDisposing
			)
		{
			if (!mIsDisposed)
			{
				if (isDisposing)
				{
					// Only the load subscription is released; the filter items and the predicate
					// on the collection view stay in place.
					mDocumentManager.ServerTagsManager.ServerTagsLoaded -= ServerTagsManager_ServerTagsLoaded;
				}

				mIsDisposed = true;
			}
		}

		#endregion

		#region Non-Public Members

		private void ServerTagsManager_ServerTagsLoaded()
		{
			mDocumentManager.ServerTagsManager.ServerTagsLoaded -= ServerTagsManager_ServerTagsLoaded;

			Initialize();
		}

		private void Initialize()
		{
			mFilterItemsByServerTagType = new Dictionary<Type, ServerTagTypeFilterItem>();
			foreach (var serverTag in mDocumentManager.ServerTagsManager.ServerTags)
			{
				var serverTagType = serverTag.GetType();
				if (!mFilterItemsByServerTagType.ContainsKey(serverTagType))
				{
					// The display name comes from the first tag seen of each type; later tags of
					// the same type reuse that item.
					var filterItem = new ServerTagTypeFilterItem(serverTag.TypeDisplayName);
					filterItem.IsActiveChanged += () => UpdateFilter();
					mFilterItemsByServerTagType.Add(serverTagType, filterItem);
				}
			}

			// A sorted copy is bound, so later changes to the dictionary do not reach the bound
			// list.
			this.DataContext = mFilterItemsByServerTagType
				.Values
				.OrderBy(filterItem => filterItem.ServerTagTypeDisplayName)
				.ToList();
		}
	
		private void UpdateFilter()
		{
			//// Clear the existing filter
			mDocumentManager.ServerTagsManager.ServerTagsCollectionView.Filter = null;
			//// Add our filter
			mDocumentManager.ServerTagsManager.ServerTagsCollectionView.Filter = MeetsServerTagFilter;
		}

		private bool MeetsServerTagFilter(
			object serverTag
			)
		{
			// The tag's type must be a key created in Initialize; a type first seen after that
			// makes this indexer throw.
			return mFilterItemsByServerTagType[serverTag.GetType()].IsActive;
		}

		#endregion

		#region IWpfTextViewMargin Members

		public FrameworkElement VisualElement
		{
			get { return this; }
		}

		public bool Enabled
		{
			get { return true; }
		}

		public double MarginSize
		{
			get { return this.Height; }
		}

		public ITextViewMargin GetTextViewMargin(
			string marginName
			)
		{
			// The margin resolves only its own name and returns null for every other margin name.
			return marginName == ServerTagsFilterMargin.MarginName ? this : null;
		}

		#endregion

		#region Private Fields

		private DocumentManager mDocumentManager;

		private Dictionary<Type, ServerTagTypeFilterItem> mFilterItemsByServerTagType;

		private bool mIsDisposed;

		#endregion
	}
}
