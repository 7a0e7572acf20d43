/*
 * Holds ticketInfoList, a list of TTicketInfoSST items that starts null until assigned.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace Components.Weltetra.WSFramework.NG.DataClasses
{
	public class StGetTicketInfoSSTResponse
	{
		public System.Collections.Generic.List<TTicketInfoSST> ticketInfoList { get; set; }

	}
}
