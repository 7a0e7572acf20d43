/*
 * Edge from a source to a target node, given both endpoints when added to a graph.
 */
using Weltetra.TaldeRa.Core.Tools;
namespace Weltetra.TaldeRa.Core.GraphDom
{
	public interface IRelation : IGraphElement
	{
		INode Source { get; }
		INode Target { get; }

		void OnAddedToGraph(INode source, INode target);
		void OnRemovedFromGraph();
	}
}
