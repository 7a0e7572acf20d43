/*
 * Holds two optional values, an operator name and a nullable count, each paired with a Specified
 * flag that its setter raises. Reading either value before it has been set or flagged throws
 * InvalidOperationException. The matching Empty property reports true for a value that is unset or
 * null without throwing, so callers should test Empty or Specified before reading.
 */
#pragma warning disable 169, 618, 108

#region Imports

using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

using Components.Weltetra.WSFramework.NG.DataInterfaces.SST;
using Weltetra.WSFramework.Attributes;
using Weltetra.WSFramework.BaseInterfaces;
using Weltetra.WSFramework.Entity;
using Weltetra.WSFramework.Interface;
using Weltetra.WSFramework.Interface.Entity;
using Weltetra.Component.Interfaces;

#endregion

namespace Components.Weltetra.WSFramework.NG.DataClasses
{
	/// <summary>
	/// Component for interface ITOperTicket
	/// </summary>
	[Component]
	public class TOperTicketSST : CommonEntity, ITOperTicket
	{
		private string _UvOperName;
		private int? _NlCount;

		public bool UvOperNameSpecified { get; set; }

		public bool UvOperNameEmpty
		{
			get { return !UvOperNameSpecified || UvOperName == null; }
		}

		public string UvOperName
		{
			get
			{
				if (!UvOperNameSpecified)
				{
					throw new InvalidOperationException("Property UvOperName not specified");
				}
				return _UvOperName;
			}
			set
			{
				_UvOperName = value;
				UvOperNameSpecified = true;
			}
		}

		public bool NlCountSpecified { get; set; }

		public bool NlCountEmpty
		{
			get
			{
				// Checked first so that NlCount is read only when specified, since its getter
				// would throw otherwise.
				if (NlCountSpecified)
				{
					return !NlCount.HasValue;
				}
				return true;
			}
		}

		public int? NlCount
		{
			get
			{
				if (!NlCountSpecified)
				{
					throw new InvalidOperationException("Property NlCount not specified");
				}
				return _NlCount;
			}
			set
			{
				_NlCount = value;
				NlCountSpecified = true;
			}
		}

		public TOperTicketSST()
		{
		}
	}
}
