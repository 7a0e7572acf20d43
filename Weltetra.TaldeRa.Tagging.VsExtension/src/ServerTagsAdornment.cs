/*
 * Draws one editor adornment per server tag in the document's filtered collection view, with
 * subclasses deciding what each tag looks like. If the collection view is not ready at
 * construction, setup waits for the ServerTagsLoaded event, which it handles only once. Setup
 * draws the visuals and then subscribes to collection changes and text layout changes. Each of
 * those events clears the whole layer and rebuilds every visual. Dispose detaches these handlers
 * and empties the layer.
 */
using System;
using System.Collections.Specialized;
using Microsoft.VisualStudio.TextManager.Interop;
using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.Text.Editor;
using Microsoft.VisualStudio.Text.Tagging;
using Microsoft.VisualStudio.Shell;
using System.Windows;

namespace Weltetra.TaldeRa.Tagging.VsExtension
{
	public abstract class ServerTagsAdornment : IDisposable
	{
		#region Protected Properties

		protected IWpfTextView TextView
		{
			get;
			private set;
		}

		protected DocumentManager DocumentManager
		{
			get;
			private set;
		}

		#endregion

		#region Constructors

		public ServerTagsAdornment(
			IWpfTextView textView,
			DocumentManager documentManager,
			string adornmentLayerName
			)
		{
			TextView = textView;
			DocumentManager = documentManager;
			// ClearVisuals empties this entire layer, so any adornment added to it by other code
			// is removed on every rebuild.
			mAdornmentLayer = TextView.GetAdornmentLayer(adornmentLayerName);

			if (DocumentManager.ServerTagsManager.ServerTagsCollectionView != null)
			{
				Initialize();
			}
			else
			{
				DocumentManager.ServerTagsManager.ServerTagsLoaded += ServerTagsManager_ServerTagsLoaded;
			}
		}

		#endregion

		#region Abstract

		/// <summary>
		/// Returning null skips the tag, and no adornment is placed for it.
		/// </summary>
		protected abstract UIElement TryCreateVisual(
			ServerTag serverTag
			);

		#endregion

		#region IDispose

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
					ClearVisuals();

					// Detaching here covers disposal before tags have loaded; removing a handler
					// that was never attached leaves the event unchanged.
					DocumentManager.ServerTagsManager.ServerTagsLoaded -= ServerTagsManager_ServerTagsLoaded;
					var serverTagsCollectionView = DocumentManager.ServerTagsManager.ServerTagsCollectionView;
					if (serverTagsCollectionView != null)
					{
						serverTagsCollectionView.CollectionChanged -= ServerTagsCollectionView_CollectionChanged;
					}
					TextView.LayoutChanged -= TextView_LayoutChanged;
				}

				mIsDisposed = true;
			}
		}

		#endregion

		#region Non-Public Members

		private void ServerTagsManager_ServerTagsLoaded()
		{
			// The handler is detached before Initialize so that a repeated load event cannot add
			// the collection and layout handlers twice.
			DocumentManager.ServerTagsManager.ServerTagsLoaded -= ServerTagsManager_ServerTagsLoaded;

			Initialize();
		}

		private void Initialize()
		{
			AddVisuals();

			DocumentManager.ServerTagsManager.ServerTagsCollectionView.CollectionChanged += ServerTagsCollectionView_CollectionChanged;

			// Adds/removes visuals when there are changes in the view.
			TextView.LayoutChanged += TextView_LayoutChanged;
		}

		private void TextView_LayoutChanged(
			object sender,
			TextViewLayoutChangedEventArgs e
			)
		{
			ClearVisuals();
			AddVisuals();
		}

		private void ServerTagsCollectionView_CollectionChanged(
			object sender,
			NotifyCollectionChangedEventArgs e
			)
		{
			ClearVisuals();
			AddVisuals();
		}

		private void AddVisuals()
		{
			// Creates a visual for each server tag that passes the current filter.
			foreach (ServerTag serverTag in DocumentManager.ServerTagsManager.ServerTagsCollectionView)
			{
				AddVisual(serverTag);
			}
		}

		private void AddVisual(
			ServerTag serverTag
			)
		{
			var adornment = TryCreateVisual(serverTag);
			// Tags whose span ends past the current text are skipped instead of building an
			// invalid SnapshotSpan, for example a tag ending at 120 in a 100-character snapshot.
			if (adornment != null && serverTag.Span.End <= TextView.TextSnapshot.Length)
			{
				var span = new SnapshotSpan(TextView.TextSnapshot, serverTag.Span);

				mAdornmentLayer.AddAdornment(
					span,
					null,
					adornment
				);
			}
		}

		private void ClearVisuals()
		{
			mAdornmentLayer.RemoveAllAdornments();
		}
		
		#endregion

		#region Private Fields

		/// <summary>
		/// Shared by every visual this instance adds, and cleared as a whole.
		/// </summary>
		IAdornmentLayer mAdornmentLayer;

		private bool mIsDisposed;

		#endregion
	}
}
