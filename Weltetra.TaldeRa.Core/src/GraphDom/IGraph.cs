using System.Collections.ObjectModel;
namespace Weltetra.TaldeRa.Core.GraphDom
{
	/// <summary>
	/// Nodes and relations of a graph, exposed read-only; they change only through the methods
	/// below.
	/// </summary>
	public interface IGraph
	{
		ReadOnlyObservableCollection<INode> Nodes { get; }
		ReadOnlyObservableCollection<IRelation> Relations { get; }

		void AddNode(INode node);
		bool RemoveNode(INode node);

		void Connect(INode source, INode target, IRelation relation);
		bool Disconnect(IRelation relation);
	}
}
