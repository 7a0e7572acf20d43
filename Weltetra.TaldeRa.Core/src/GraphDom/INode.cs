/*
 * Graph node with an editable name and observable read-only relations, notified as it joins,
 * leaves or links.
 */
using System.Collections.ObjectModel;
using Weltetra.TaldeRa.Core.Tools;
namespace Weltetra.TaldeRa.Core.GraphDom
{
	public interface INode : IGraphElement
	{
		string Name { get; set; }

		ReadOnlyObservableCollection<IRelation> Relations { get; }

		T TryGetFirstNodeInSourceTree<T>() where T :class,INode;

		void OnAddedToGraph(Graph graph);
		void OnRemovedFromGraph();

		/// <summary>
		/// Called with the relation that connects this node or is removed from it.
		/// </summary>
		void OnConnected(IRelation relation);
		void OnDisconnected(IRelation relation);
	}
}
