using System;
using System.Windows;
using System.Windows.Controls;

namespace Weltetra.TaldeRa.Core.Wpf {

	public static class TreeViewHelper {

		/// <summary>
		/// Expands the tree to the specified item by forcing the list items to get generated with UpdateLayout.
		/// </summary>
		public static TreeViewItem ExpandToItem(TreeView treeView, object item, Func<object, object> getParentItemDelegate) {
			// The recursion climbs by the delegate to the root and then expands downward. The
			// delegate must return null for top-level items, whose containers come from the
			// TreeView itself.
			object parent = getParentItemDelegate(item);
			if (parent == null) {
				return (TreeViewItem)treeView.ItemContainerGenerator.ContainerFromItem(item);
			}
			TreeViewItem parentTreeViewItem = ExpandToItem(treeView, parent, getParentItemDelegate);
			if (!parentTreeViewItem.IsExpanded) {
				parentTreeViewItem.IsExpanded = true;
				// UpdateLayout makes the generator create the child containers now. Without it,
				// ContainerFromItem below finds nothing for a level that was just expanded.
				parentTreeViewItem.UpdateLayout();
			}
			return (TreeViewItem)parentTreeViewItem.ItemContainerGenerator.ContainerFromItem(item);
		}

		/// <summary>
		/// Expands the tree to the specified item and then brings the item into view.
		/// </summary>
		/// <param name="treeView"></param>
		/// <param name="item"></param>
		/// <param name="getParentItemDelegate"></param>
		/// <returns></returns>
		public static TreeViewItem BringItemIntoView(TreeView treeView, object item, Func<object, object> getParentItemDelegate) {
			TreeViewItem tvi = ExpandToItem(treeView, item, getParentItemDelegate);
			tvi.BringIntoView();
			return tvi;
		}


	}

}
