/*
 * Holds TIDList, a list of DBTIDProcedureAttributesSST objects, each carrying its own Specified
 * flags.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace Components.Weltetra.WSFramework.NG.DataClasses
{
	public class StGetNewTidsSSTResponse
	{
		public System.Collections.Generic.List<DBTIDProcedureAttributesSST> TIDList { get; set; }

	}
}
