/*
 * Holds a single settable list of TAsyncJobSST items, which stays null until assigned.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace Components.Weltetra.WSFramework.NG.DataClasses
{
	public class SpGetAsyncJobSSTResponse
	{
		public System.Collections.Generic.List<TAsyncJobSST> tAsyncJob { get; set; }

	}
}
