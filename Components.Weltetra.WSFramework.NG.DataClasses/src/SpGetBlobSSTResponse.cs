/*
 * Holds the BLOBData list of TGetBlobSST items; nothing creates the list, so it starts null.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace Components.Weltetra.WSFramework.NG.DataClasses
{
	public class SpGetBlobSSTResponse
	{
		public System.Collections.Generic.List<TGetBlobSST> BLOBData { get; set; }

	}
}
