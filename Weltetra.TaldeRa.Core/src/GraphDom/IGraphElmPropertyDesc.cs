/*
 * Names and types one property, and reads its value from a passed object.
 */
using System;
namespace Weltetra.TaldeRa.Core.GraphDom
{
	public interface IGraphElmPropertyDesc
	{
		Type Type { get;}

		string Name { get;}

		string DsiplayName {get;}

		object GetValue(object obj);

		string GetValueAsString(object obj);
	}
}
