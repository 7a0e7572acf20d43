/*
 * Holds the CLOBData list of TGetClobSST items, with no initializer, so it starts null.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace Components.Weltetra.WSFramework.NG.DataClasses
{
	public class SpGetClobSSTResponse
	{
		public System.Collections.Generic.List<TGetClobSST> CLOBData { get; set; }

	}
}
