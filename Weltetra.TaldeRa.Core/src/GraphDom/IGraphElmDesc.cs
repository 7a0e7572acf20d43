/*
 * Describes a graph element by a read-only collection of business-property descriptors.
 */
using System.Collections.ObjectModel;
namespace Weltetra.TaldeRa.Core.GraphDom
{
	public interface IGraphElmDesc
	{
		ReadOnlyCollection<IGraphElmPropertyDesc> BusinessProperties { get;}
	}
}
