/*
 * Holds seven optional values for one record: four strings, two nullable ints and a nullable Guid.
 * Each value has a public Specified flag, a private backing field, a property and an Empty check.
 * The setter stores the value and raises the flag, and the getter throws until the flag is set.
 * Callers must therefore assign a property, or test its Specified or Empty member, before reading
 * it.
 */
using System;
using System.Linq.Expressions;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Xml.Schema;
using Components.Weltetra.WSFramework.NG.DataInterfaces.SST;

namespace Components.Weltetra.WSFramework.NG.DataClasses
{
	#region DBTIDProcedureAttributesSST

	/// <summary>
	/// TInitSST repeats these seven members and adds three more.
	/// </summary>
	[global::Weltetra.Component.Interfaces.ComponentAttribute]
	public class DBTIDProcedureAttributesSST :
		global::Weltetra.WSFramework.Entity.CommonEntity,
		IDBTIDProcedureAttributes
	{
		#region SvTicketRandomPart

		/// <summary>
		/// Publicly writable: clearing it hides a stored value without erasing the field, and
		/// setting it exposes whatever the field holds, which is null on a fresh object.
		/// </summary>
		public bool SvTicketRandomPartSpecified { get; set; }
		/// <summary>
		/// Checks the flag first, so it never reaches the throwing getter.
		/// </summary>
		public bool SvTicketRandomPartEmpty { get { return !SvTicketRandomPartSpecified || SvTicketRandomPart == null; } }

		private string _SvTicketRandomPart;

		public string SvTicketRandomPart
		{
			get
			{
				// All flags start false, so on a fresh object every property throws here.
				if (!SvTicketRandomPartSpecified)
				{
					throw new System.InvalidOperationException("Property SvTicketRandomPart not specified");
				}
				return _SvTicketRandomPart;
			}
			set
			{
				_SvTicketRandomPart = value;
				// Raised even for null: afterwards Specified is true, Empty is true and the getter
				// returns null.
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
		/// An assigned 0 is not empty; only null or an unassigned value is.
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
		/// Example: after NlCount = 5, NlCountEmpty is false and NlCount returns 5; setting
		/// NlCountSpecified = false then makes the getter throw while 5 stays in the field.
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
	}
	#endregion
}
