#region Using Directives

using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Linq;

#endregion // Using Directives

namespace Weltetra.TaldeRa.Core.GraphDom
{
	/// <summary>
	/// Класс вершины графа.
	/// </summary>
	public class Node : GraphElement, INode
	{
		#region Private types

		/// <summary>
		/// Only OnConnected and OnDisconnected change this list. Outside code sees it only through
		/// the read-only Relations wrapper.
		/// </summary>
		private ObservableCollection<IRelation> mRelationsInternal = new ObservableCollection<IRelation>();

		#endregion // Private types

		#region Private fields

		private Graph mGraph;

		#endregion // Private fields

		#region Public properties

		/// <summary>
		/// Свойство доступа к графу.
		/// </summary>
		public override Graph Graph
		{
			get { return mGraph; }
		}

		/// <summary>
		/// Имя вершины.
		/// </summary>
		public virtual string Name { get; set; }

		/// <summary>
		/// Отношения.
		/// </summary>
		[NonBusinessProperty]
		public ReadOnlyObservableCollection<IRelation> Relations { get; private set; }

		#endregion // Public properties

		#region Public, protected or internal methods

		/// <summary>
		/// Конструктор инициализирует поля.
		/// </summary>
		public Node()
		{
			Name = GetType().Name;
			// The wrapper is created once over the internal list, so it reflects later adds and
			// removals and raises their change notifications.
			Relations = new ReadOnlyObservableCollection<IRelation>(mRelationsInternal);
		}

		/// <summary>
		/// Tries to get the first node of the specified type in the source tree.
		/// </summary>
		/// <typeparam name="T">Type to search for.</typeparam>
		/// <returns>Found node of the specified type, if it exists; otherwise null.</returns>
		public T TryGetFirstNodeInSourceTree<T>() where T : class, INode
		{
			// A fresh set per call stops the search from looping on cycles in the relations.
			var traversedNodes = new HashSet<INode>();
			return TryGetFirstNodeInSourceTree<T>(this, traversedNodes);
		}

		/// <summary>
		/// Called after the node was added to the graph.
		/// </summary>
		/// <param name="graph">The graph to which the node was added.</param>
		public void OnAddedToGraph(Graph graph)
		{
			if (graph == null)
			{
				throw new ArgumentNullException("graph");
			}

			mGraph = graph;
		}

		/// <summary>
		/// Called after the node is removed from the graph.
		/// </summary>
		public void OnRemovedFromGraph()
		{
			mGraph = null;
		}

		/// <summary>
		/// Called when the node gets connected to another node.
		/// </summary>
		/// <param name="relation">The created relation.</param>
		public void OnConnected(IRelation relation)
		{
			if (relation == null)
			{
				throw new ArgumentNullException("relation");
			}

			// Duplicates are not checked, so the same relation added twice appears twice.
			mRelationsInternal.Add(relation);
		}

		/// <summary>
		/// Called when the node is about to be disconnected from another node.
		/// </summary>
		/// <param name="relation">The deleted relation.</param>
		public void OnDisconnected(IRelation relation)
		{
			if (relation == null)
			{
				throw new ArgumentNullException("relation");
			}

			mRelationsInternal.Remove(relation);
		}

		#endregion // Public, protected or internal methods

		#region Public methods

		/// <summary>
		/// <see cref="System.Object.ToString"/>
		/// </summary>
		public override string ToString()
		{
			return string.Format("{0}, {1}", GetType().Name, Name);
		}

		#endregion // Public methods

		#region Private methods

		/// <summary>
		/// Recursively searches the source tree to find the node with the specified type.
		/// </summary>
		/// <param name="node">The node to search the source for.</param>
		/// <param name="traversedNodes">Nodes that have already been traversed.</param>
		/// <returns>Node with the specified type, if it exists; otherwise null.</returns>
		private T TryGetFirstNodeInSourceTree<T>(INode node, HashSet<INode> traversedNodes) where T : class, INode
		{
			if (traversedNodes.Contains(node))
			{
				// A node that was already visited is not searched again, even when a second path
				// reaches it.
				return null;
			}

			traversedNodes.Add(node);

			// The parents are the sources of the relations that point into this node. Relations
			// that start here are ignored.
			var parents = node.Relations.Where(r => node == r.Target).Select(r => r.Source);

			// The search is depth-first in Relations order, so the result is not always the
			// nearest ancestor. For example, with parents A then B, where B is T and A's own
			// parent C is T, C is returned.
			foreach (var parent in parents)
			{
				// The starting node is never tested itself; only its ancestors are.
				if (parent is T)
				{
					return parent as T;
				}

				var foundNode = TryGetFirstNodeInSourceTree<T>(parent, traversedNodes);

				if (foundNode != null)
				{
					return foundNode;
				}
			}

			return null;
		}

		#endregion // Private methods
	}
}
