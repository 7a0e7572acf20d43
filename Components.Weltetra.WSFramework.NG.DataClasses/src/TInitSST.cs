/*
 * Holds ten optional values: the same seven as DBTIDProcedureAttributesSST, plus two strings and a
 * nullable long. Each value has a public Specified flag, a private backing field, a property and
 * an Empty check. Assigning a property stores the value and raises its flag, while reading it
 * before the flag is set throws InvalidOperationException. The Empty checks read the flag first
 * and never throw, so they are the way to test a value without assigning it.
 */
using System;
using System.Linq.Expressions;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Xml.Schema;
using Components.Weltetra.WSFramework.NG.DataInterfaces.SST;

namespace Components.Weltetra.WSFramework.NG.DataClasses
{
	#region TInitSST

	/// <summary>
	/// Implements ITInit rather than IDBTIDProcedureAttributes, and neither class derives from the
	/// other, though their first seven members match.
	/// </summary>
	[global::Weltetra.Component.Interfaces.ComponentAttribute]
	public class TInitSST :
		global::Weltetra.WSFramework.Entity.CommonEntity,
		ITInit
	{
		#region SvTicketRandomPart

		/// <summary>
		/// Turns true through the setter below or a direct assignment to this flag.
		/// </summary>
		public bool SvTicketRandomPartSpecified { get; set; }
		/// <summary>
		/// The flag is tested before the getter runs, so this never throws; it is true both when
		/// nothing was assigned and when null was.
		/// </summary>
		public bool SvTicketRandomPartEmpty { get { return !SvTicketRandomPartSpecified || SvTicketRandomPart == null; } }

		private string _SvTicketRandomPart;

		public string SvTicketRandomPart
		{
			get
			{
				// On a new TInitSST every flag is false, so any property read throws here.
				if (!SvTicketRandomPartSpecified)
				{
					throw new System.InvalidOperationException("Property SvTicketRandomPart not specified");
				}
				return _SvTicketRandomPart;
			}
			set
			{
				_SvTicketRandomPart = value;
				// Set after the field is written; assigning null still raises it, so Specified
				// alone does not mean the value is non-null, and Empty is the check for that.
				SvTicketRandomPartSpecified = true;
			}
		}
		#endregion

		#region UvTidOperName

		public bool UvTidOperNameSpecified { get; set; }
		public bool UvTidOperNameEmpty { get { return !UvTidOperNameSpecified || UvTidOperName == null; } }

		private string _UvTidOperName;

		public string UvTidOperName
		{
			get
			{
				if (!UvTidOperNameSpecified)
				{
					throw new System.InvalidOperationException("Property UvTidOperName not specified");
				}
				return _UvTidOperName;
			}
			set
			{
				_UvTidOperName = value;
				UvTidOperNameSpecified = true;
			}
		}
		#endregion

		#region NlTidPrincipalId

		public bool NlTidPrincipalIdSpecified { get; set; }
		/// <summary>
		/// HasValue decides emptiness here, so an assigned 0 counts as present.
		/// </summary>
		public bool NlTidPrincipalIdEmpty { get { return !NlTidPrincipalIdSpecified || !NlTidPrincipalId.HasValue; } }

		private int? _NlTidPrincipalId;

		public int? NlTidPrincipalId
		{
			get
			{
				if (!NlTidPrincipalIdSpecified)
				{
					throw new System.InvalidOperationException("Property NlTidPrincipalId not specified");
				}
				return _NlTidPrincipalId;
			}
			set
			{
				_NlTidPrincipalId = value;
				NlTidPrincipalIdSpecified = true;
			}
		}
		#endregion

		#region UuModuleId

		public bool UuModuleIdSpecified { get; set; }
		/// <summary>
		/// An assigned Guid.Empty also counts as present; only null or an unassigned value makes
		/// this true.
		/// </summary>
		public bool UuModuleIdEmpty { get { return !UuModuleIdSpecified || !UuModuleId.HasValue; } }

		private Guid? _UuModuleId;

		public Guid? UuModuleId
		{
			get
			{
				if (!UuModuleIdSpecified)
				{
					throw new System.InvalidOperationException("Property UuModuleId not specified");
				}
				return _UuModuleId;
			}
			set
			{
				_UuModuleId = value;
				UuModuleIdSpecified = true;
			}
		}
		#endregion

		#region UvExternalPrincipal

		public bool UvExternalPrincipalSpecified { get; set; }
		public bool UvExternalPrincipalEmpty { get { return !UvExternalPrincipalSpecified || UvExternalPrincipal == null; } }

		private string _UvExternalPrincipal;

		public string UvExternalPrincipal
		{
			get
			{
				if (!UvExternalPrincipalSpecified)
				{
					throw new System.InvalidOperationException("Property UvExternalPrincipal not specified");
				}
				return _UvExternalPrincipal;
			}
			set
			{
				_UvExternalPrincipal = value;
				UvExternalPrincipalSpecified = true;
			}
		}
		#endregion

		#region SvTicket

		public bool SvTicketSpecified { get; set; }
		public bool SvTicketEmpty { get { return !SvTicketSpecified || SvTicket == null; } }

		private string _SvTicket;

		public string SvTicket
		{
			get
			{
				if (!SvTicketSpecified)
				{
					throw new System.InvalidOperationException("Property SvTicket not specified");
				}
				return _SvTicket;
			}
			set
			{
				_SvTicket = value;
				SvTicketSpecified = true;
			}
		}
		#endregion

		#region NlCount

		public bool NlCountSpecified { get; set; }
		/// <summary>
		/// Example: with NlCount never assigned, NlCountEmpty is true and NlCount throws; after
		/// NlCount = 0, NlCountEmpty is false and NlCount returns 0.
		/// </summary>
		public bool NlCountEmpty { get { return !NlCountSpecified || !NlCount.HasValue; } }

		private int? _NlCount;

		public int? NlCount
		{
			get
			{
				if (!NlCountSpecified)
				{
					throw new System.InvalidOperationException("Property NlCount not specified");
				}
				return _NlCount;
			}
			set
			{
				_NlCount = value;
				NlCountSpecified = true;
			}
		}
		#endregion

		#region SvPrincipalSid

		public bool SvPrincipalSidSpecified { get; set; }
		/// <summary>
		/// For strings only null counts as empty, so any non-null string makes this false.
		/// </summary>
		public bool SvPrincipalSidEmpty { get { return !SvPrincipalSidSpecified || SvPrincipalSid == null; } }

		private string _SvPrincipalSid;

		public string SvPrincipalSid
		{
			get
			{
				if (!SvPrincipalSidSpecified)
				{
					throw new System.InvalidOperationException("Property SvPrincipalSid not specified");
				}
				return _SvPrincipalSid;
			}
			set
			{
				_SvPrincipalSid = value;
				SvPrincipalSidSpecified = true;
			}
		}
		#endregion

		#region UvPrincipalName

		public bool UvPrincipalNameSpecified { get; set; }
		/// <summary>
		/// Clearing UvPrincipalNameSpecified after an assignment makes this true and the getter
		/// throw, but the old name stays in the field and comes back if the flag is set again.
		/// </summary>
		public bool UvPrincipalNameEmpty { get { return !UvPrincipalNameSpecified || UvPrincipalName == null; } }

		private string _UvPrincipalName;

		public string UvPrincipalName
		{
			get
			{
				if (!UvPrincipalNameSpecified)
				{
					throw new System.InvalidOperationException("Property UvPrincipalName not specified");
				}
				return _UvPrincipalName;
			}
			set
			{
				_UvPrincipalName = value;
				UvPrincipalNameSpecified = true;
			}
		}
		#endregion

		#region NjCounter

		public bool NjCounterSpecified { get; set; }
		/// <summary>
		/// Uses HasValue like the int fields, so any long, including 0 or a negative value, counts
		/// as present.
		/// </summary>
		public bool NjCounterEmpty { get { return !NjCounterSpecified || !NjCounter.HasValue; } }

		private long? _NjCounter;

		public long? NjCounter
		{
			get
			{
				if (!NjCounterSpecified)
				{
					throw new System.InvalidOperationException("Property NjCounter not specified");
				}
				return _NjCounter;
			}
			set
			{
				_NjCounter = value;
				NjCounterSpecified = true;
			}
		}
		#endregion
	}
	#endregion
}
