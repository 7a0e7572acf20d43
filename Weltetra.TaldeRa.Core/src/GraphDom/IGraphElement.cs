/*
 * Graph member exposing its graph, type name, tags and a business-property descriptor.
 */
using Weltetra.TaldeRa.Core.Tools;
namespace Weltetra.TaldeRa.Core.GraphDom
{
	public interface IGraphElement : ITagableObject
	{
		[NonBusinessProperty]
		Graph Graph { get; }
		[NonBusinessProperty]
		string TypeName { get; }
		IGraphElmDesc GetDesc();
	}
}
