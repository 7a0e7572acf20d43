using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Linq;

namespace Weltetra.TaldeRa.Core.GraphDom
{
	/// <summary>
	/// Represents a filter of an inner graph.
	/// </summary>
	[DebuggerDisplay("NodeCount = {Nodes.Count}({NodeFilter != null ? \"Has filter\" : \"No filter\"}), RelationCount = {Relations.Count}({RelationFilter != null ? \"Has filter\" : \"No filter\"})")]
	public class GraphView : IGraph, IDisposable
	{
		#region Fields
		#region Private

		private Predicate<INode> mNodeFilter;

		private Predicate<IRelation> mRelationFilter;

		private ObservableCollection<INode> mNodesPrivate = new ObservableCollection<INode>();
		private ObservableCollection<IRelation> mRelationsPrivate = new ObservableCollection<IRelation>();

		#endregion

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="GraphView"/> class.
		/// </summary>
		/// <param name="graph">The underlying graph.</param>
		/// <exception cref="ArgumentNullException">graph</exception>
		public GraphView(IGraph graph)
		{
			ExceptionHelper.CheckArgumentNotNull(graph, "graph");

			// Outside code only gets read-only wrappers. Every change goes through the private
			// collections, and the wrappers raise the notifications.
			this.Nodes = new ReadOnlyObservableCollection<INode>(this.mNodesPrivate);
			this.Relations = new ReadOnlyObservableCollection<IRelation>(this.mRelationsPrivate);

			this.InnerGraph = graph;

			// Both filters are null at this point, so every node and relation passes. The view
			// starts as a full copy of the inner graph.
			this.AddWholeGraph();

			((INotifyCollectionChanged)this.InnerGraph.Nodes).CollectionChanged += InnerGraphNodes_CollectionChanged;
			((INotifyCollectionChanged)this.InnerGraph.Relations).CollectionChanged += InnerGraphRelations_CollectionChanged;
		}

		#endregion

		#region Properties
		#region Public

		/// <summary>
		/// Gets the underlying graph.
		/// </summary>
		/// <value>
		/// The inner graph.
		/// </value>
		public IGraph InnerGraph { get; private set; }

		/// <summary>
		/// Gets or sets the node filter.
		/// </summary>
		/// <value>
		/// The node filter.
		/// </value>
		public Predicate<INode> NodeFilter
		{
			get { return this.mNodeFilter; }
			set
			{
				// Delegate inequality compares target and method. Assigning an equal delegate
				// therefore does not re-run the filter. If state that the filter reads has
				// changed, call ReapplyNodeFilter directly.
				if (value != this.mNodeFilter)
				{
					this.mNodeFilter = value;
					this.ReapplyNodeFilter();
				}
			}
		}

		/// <summary>
		/// Gets or sets the relation filter.
		/// </summary>
		/// <value>
		/// The relation filter.
		/// </value>
		public Predicate<IRelation> RelationFilter
		{
			get { return this.mRelationFilter; }
			set
			{
				// Delegate inequality compares target and method. An equal delegate does not
				// trigger ReapplyRelationFilter.
				if (value != this.mRelationFilter)
				{
					this.mRelationFilter = value;
					this.ReapplyRelationFilter();
				}
			}
		}

		/// <summary>
		/// Gets the nodes.
		/// </summary>
		/// <value>
		/// The nodes.
		/// </value>
		public ReadOnlyObservableCollection<INode> Nodes { get; private set; }

		/// <summary>
		/// Gets the relations.
		/// </summary>
		/// <value>
		/// The relations.
		/// </value>
		public ReadOnlyObservableCollection<IRelation> Relations { get; private set; }

		#endregion
		#endregion

		#region Public methods

		/// <summary>
		/// Reapplies the node filter - triggered when filter is changed
		/// </summary>
		public void ReapplyNodeFilter()
		{
			var mustSkip = new HashSet<INode>();
			// This walks backwards so that RemoveAt(i) only shifts items that have already been
			// visited.
			for (Int32 i = this.Nodes.Count - 1; i >= 0; i--)
			{
				var node = this.Nodes[i];
				if (!this.MeetsNodeFilter(node))
				{
					// The node's relations are dropped before the node, so the view never shows a
					// relation without its end node.
					this.RemoveConnectedRelations(node);
					this.mNodesPrivate.RemoveAt(i);
				}
				// Every node examined goes into the set, whether it was kept or removed. The pass
				// below then only tests nodes the view did not hold before. Removed nodes failed
				// the filter, so they need no second look.
				mustSkip.Add(node);
			}

			// generate nodes that pass the filter
			foreach (var node in this.InnerGraph.Nodes)
			{
				if (!mustSkip.Contains(node))
				{
					if (this.MeetsNodeFilter(node))
					{
						this.mNodesPrivate.Add(node);
						this.AddConnectedRelationsMeetingCriteria(node);
					}
				}
			}
		}

		/// <summary>
		/// Reapplies the node filter for given node only - triggered when filter is changed
		/// </summary>
		/// <param name="node">node to reapply the filner on. Must belong to the inner graph.</param>
		/// <exception cref="System.ArgumentException">The specified node does not belong to the inner graph.</exception>
		public void ReapplyNodeFilter(INode node)
		{
			ExceptionHelper.CheckArgumentNotNull(node, "node");
			if (!this.InnerGraph.Nodes.Contains(node))
				throw new ArgumentException("The specified node does not belong to the inner graph.");

			// if already contains, but does not meet criteria, remove
			var contains = this.Nodes.Contains(node);
			var meetsFilter = this.MeetsNodeFilter(node);
			if (meetsFilter && !contains)
			{
				this.mNodesPrivate.Add(node);
				this.AddConnectedRelationsMeetingCriteria(node);
			}
			else if (!meetsFilter)
			{
				if (contains)
				{
					this.RemoveConnectedRelations(node);
					this.mNodesPrivate.Remove(node);
				}
			}
		}

		/// <summary>
		/// Reapplies the relation filter.
		/// </summary>
		public void ReapplyRelationFilter()
		{
			var mustSkip = new HashSet<IRelation>();
			for (Int32 i = this.Relations.Count - 1; i >= 0; i--)
			{
				var relation = this.Relations[i];
				if (!this.MeetsRelationFilter(relation))
				{
					this.mRelationsPrivate.RemoveAt(i);
				}
				// Both removed and kept relations are recorded. The pass below only offers
				// relations the view did not hold before, and those must pass the relation filter
				// and both end-node filters.
				mustSkip.Add(relation);
			}

			// generate relations that pass the filter
			foreach (var relation in this.InnerGraph.Relations)
			{
				if (!mustSkip.Contains(relation))
				{
					this.AddRelationIfMeetsCriteria(relation);
				}
			}
		}

		/// <summary>
		/// Reapplies the relation filter for given relation only - triggered when filter is changed
		/// </summary>
		/// <param name="relation">node to reapply the filner on. Must belong to the inner graph.</param>
		/// <exception cref="System.ArgumentException">The specified node does not belong to the inner graph.</exception>
		public void ReapplyRelationFilter(IRelation relation)
		{
			if (!this.InnerGraph.Relations.Contains(relation))
				throw new ArgumentException("The specified relation does not belong to the inner graph.");

			// if already contains, but does not meet criteria, remove
			var contains = this.Relations.Contains(relation);
			var meetsFilter = this.MeetsRelationFilter(relation);
			// The relation filter was already evaluated above, so MeetsRelationCriteria is told to
			// check only the two end nodes.
			if (meetsFilter && this.MeetsRelationCriteria(relation, false) && !contains)
			{
				this.mRelationsPrivate.Add(relation);
			}
			else if (!meetsFilter)
			{
				if (contains)
				{
					this.mRelationsPrivate.Remove(relation);
				}
			}
		}

		#endregion

		#region Private methods

		/// <summary>
		/// Adds the whole graph to this view.
		/// </summary>
		private void AddWholeGraph()
		{
			foreach (var node in this.InnerGraph.Nodes)
			{
				this.mNodesPrivate.Add(node);
			}

			foreach (var relation in this.InnerGraph.Relations)
			{
				this.mRelationsPrivate.Add(relation);
			}
		}

		/// <summary>
		/// Handles the CollectionChanged event of the InnerGraphNodes collection.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="NotifyCollectionChangedEventArgs"/> instance containing the event data.</param>
		private void InnerGraphNodes_CollectionChanged(Object sender, NotifyCollectionChangedEventArgs e)
		{
			switch (e.Action)
			{
				case NotifyCollectionChangedAction.Add:
				case NotifyCollectionChangedAction.Remove:
				case NotifyCollectionChangedAction.Replace:
					// Remove on a node the view never held returns false and changes nothing, so
					// filtered-out nodes need no special case.
					if (e.OldItems != null)
						foreach (INode node in e.OldItems)
							this.mNodesPrivate.Remove(node);

					if (e.NewItems != null)
						this.AddNodesMeetingCriteria(e.NewItems);
					break;

				case NotifyCollectionChangedAction.Reset:
					// Relations are cleared along with nodes because they depend on their end
					// nodes. Both are then rebuilt from the inner graph through the filters.
					mRelationsPrivate.Clear();
					mNodesPrivate.Clear();
					this.AddNodesMeetingCriteria(this.InnerGraph.Nodes);
					this.AddRelationsMeetingCriteria(this.InnerGraph.Relations);
					break;
			}
		}

		/// <summary>
		/// Adds the nodes meeting criteria.
		/// </summary>
		/// <param name="nodes">The nodes.</param>
		private void AddNodesMeetingCriteria(System.Collections.IEnumerable nodes)
		{
			foreach (INode node in nodes)
			{
				if (this.MeetsNodeFilter(node))
					this.mNodesPrivate.Add(node);
			}
		}

		/// <summary>
		/// Handles the CollectionChanged event of the InnerGraphRelations collection.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="NotifyCollectionChangedEventArgs"/> instance containing the event data.</param>
		private void InnerGraphRelations_CollectionChanged(Object sender, NotifyCollectionChangedEventArgs e)
		{
			switch (e.Action)
			{
				case NotifyCollectionChangedAction.Add:
				case NotifyCollectionChangedAction.Remove:
				case NotifyCollectionChangedAction.Replace:
					if (e.OldItems != null)
						foreach (IRelation relation in e.OldItems)
							this.mRelationsPrivate.Remove(relation);

					if (e.NewItems != null)
						this.AddRelationsMeetingCriteria(e.NewItems);
					break;

				case NotifyCollectionChangedAction.Reset:
					mRelationsPrivate.Clear();
					this.AddRelationsMeetingCriteria(this.InnerGraph.Relations);
					break;
			}
		}

		/// <summary>
		/// Adds the relations meeting criteria.
		/// </summary>
		/// <param name="relations">The relations.</param>
		private void AddRelationsMeetingCriteria(System.Collections.IEnumerable relations)
		{
			foreach (IRelation relation in relations)
			{
				this.AddRelationIfMeetsCriteria(relation);
			}
		}

		/// <summary>
		/// Adds the relation if it meets criteria.
		/// </summary>
		/// <param name="relation">The relation.</param>
		private void AddRelationIfMeetsCriteria(IRelation relation)
		{
			if (this.MeetsRelationCriteria(relation))
				this.mRelationsPrivate.Add(relation);
		}

		/// <summary>
		/// Check if relation meets the node filter (if relation filter is true) - both end nodes must meet the node filter.
		/// or simply both end nodes meet the node filter.
		/// </summary>
		/// <param name="relation">The relation to check.</param>
		/// <param name="checkRelationFilter">if set to <c>true </c> check if the node filter and the relation filter is met, otherwise check only node filter (both end nodes).</param>
		/// <returns></returns>
		private Boolean MeetsRelationCriteria(IRelation relation, Boolean checkRelationFilter = true)
		{
			// Only the filters are checked here, not whether the end nodes are currently in the
			// view.
			return
				(!checkRelationFilter || this.MeetsRelationFilter(relation)) &&
				this.MeetsNodeFilter(relation.Source) &&
				this.MeetsNodeFilter(relation.Target);
		}

		/// <summary>
		/// Determines whether the specified relation meets criteria of the filter.
		/// </summary>
		/// <param name="relation">The relation.</param>
		/// <returns>
		///   <c>true</c> if the specified relation meets criteria of the filter; otherwise, <c>false</c>.
		/// </returns>
		private Boolean MeetsRelationFilter(IRelation relation)
		{
			// A null filter lets every relation through.
			return this.RelationFilter == null || this.RelationFilter(relation);
		}

		/// <summary>
		/// Determines whether the specified node meets criteria of the filter.
		/// </summary>
		/// <param name="node">The node.</param>
		/// <returns>
		///   <c>true</c> if the specified node meets criteria of the filter; otherwise, <c>false</c>.
		/// </returns>
		private Boolean MeetsNodeFilter(INode node)
		{
			// A null filter lets every node through.
			return this.NodeFilter == null || this.NodeFilter(node);
		}

		/// <summary>
		/// Removes the connected relations.
		/// </summary>
		/// <param name="node">The node.</param>
		private void RemoveConnectedRelations(INode node)
		{
			// Removing a relation the view does not hold is a no-op. Every relation of the node
			// can be offered without checking membership.
			for (Int32 j = node.Relations.Count - 1; j >= 0; j--)
			{
				this.mRelationsPrivate.Remove(node.Relations[j]);
			}
		}

		/// <summary>
		/// Adds the connected relations meeting criteria.
		/// </summary>
		/// <param name="node">The node.</param>
		private void AddConnectedRelationsMeetingCriteria(INode node)
		{
			INode oppositeNode;
			foreach (var rel in node.Relations)
			{
				oppositeNode = rel.Source == node ? rel.Target : rel.Source;
				// For a self-loop the opposite node is the node itself, which has already passed
				// the node filter.
				if (node == oppositeNode || this.MeetsNodeFilter(oppositeNode))
				{
					if (this.MeetsRelationFilter(rel) && !this.mRelationsPrivate.Contains(rel))
						this.mRelationsPrivate.Add(rel);
				}
			}
		}

		#region Implementation

		/// <summary>
		/// Adds the specified node - the node is added to the inner graph.
		/// </summary>
		/// <param name="node">The node.</param>
		public void AddNode(INode node)
		{
			// The view updates itself through the inner graph's change event, applying the current
			// filters.
			this.InnerGraph.AddNode(node);
		}

		/// <summary>
		/// Removes the specified node - the node is removed from the inner graph.
		/// </summary>
		/// <param name="node">The node.</param>
		/// <returns>
		/// true if belonged to the graph.
		/// </returns>
		public Boolean RemoveNode(INode node)
		{
			return this.InnerGraph.RemoveNode(node);
		}

		/// <summary>
		/// Connects the specified source with the specified relation to the target.
		/// </summary>
		/// <param name="source">The source.</param>
		/// <param name="target">The target.</param>
		/// <param name="relation">The relation.</param>
		public void Connect(INode source, INode target, IRelation relation)
		{
			this.InnerGraph.Connect(source, target, relation);
		}

		/// <summary>
		/// Disconnects the specified relation.
		/// </summary>
		/// <param name="relation">The relation.</param>
		/// <returns>
		/// True if the relation was disconnected - belonged to the graph and was removed.
		/// </returns>
		public Boolean Disconnect(IRelation relation)
		{
			return this.InnerGraph.Disconnect(relation);
		}

		/// <summary>
		/// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
		/// </summary>
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(Boolean isDisposing)
		{
			// Because InnerGraph is null after the first call, a second Dispose does nothing.
			// Members that read InnerGraph must not be used after disposal.
			if (this.InnerGraph != null)
			{
				if (isDisposing)
				{
					// Free other state (managed objects).

					// unsubscribe from inner graph events
					((INotifyCollectionChanged)this.InnerGraph.Nodes).CollectionChanged -= InnerGraphNodes_CollectionChanged;
					((INotifyCollectionChanged)this.InnerGraph.Relations).CollectionChanged -= InnerGraphRelations_CollectionChanged;

					this.mRelationsPrivate.Clear();
					this.mNodesPrivate.Clear();
					this.InnerGraph = null;
				}
			}
		}

		#endregion
		#endregion
	}
}
