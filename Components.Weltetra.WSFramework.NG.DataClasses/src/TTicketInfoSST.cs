namespace Components.Weltetra.WSFramework.NG.DataClasses {
	using System;

	using global::Weltetra.Component.Interfaces;
	using global::Weltetra.WSFramework.Entity;
	using global::Weltetra.WSFramework.Interface;
	using Components.Weltetra.WSFramework.NG.DataClasses;
	using Weltetra.WSFramework.NG.DataInterfaces.SST;

	using Components = Weltetra.WSFramework.NG.DataClasses;

	/// <summary>
	///  All other entity properties.
	/// </summary>
	[Component]
	public class TTicketInfoSST 	: CommonEntity
		, IWSTicket
		, ITTicketInfo
		, ITTicketInfoEntity
		, ITTicketInfoPropertyInterface.ISvTicket
		, ITTicketInfoPropertyInterface.ITTicketInfoHelper
		, ITTicketInfoPropertyInterface.ITTicketInfoEntityHelper
		, ITtTransaction
		, ITtTransactionPropertyInterface.ISvCallid
		, ITtTransactionEntity
		, ITtTransactionPropertyInterface.INjTidId
		, ITtTransactionPropertyInterface.INlOperId
		, ITtTransactionPropertyInterface.INlPrincipalId
		, ITtTransactionPropertyInterface.INlTidStateId
		, ITtTransactionPropertyInterface.ITsCreated
		, ITtTransactionPropertyInterface.ITsUsed
		, ITtTransactionPropertyInterface.ITsCompleted
		, ITtTransactionPropertyInterface.ISvTicket
		, ITtTransactionPropertyInterface.IUvPrincipalName
		, ITtTransactionPropertyInterface.IUuModuleId
		, ITtTransactionPropertyInterface.IUvExternalPrincipal
		, IMetaInterface
		, ITtTransactionPropertyInterface.ITtTransactionHelper
		, ITtTransactionPropertyInterface.ITtTransactionEntityHelper
	{

		/// <summary>
		/// transaction ID
		/// </summary>
		private Nullable<Int64> _NjTidId;
		/// <summary>
		/// operational ID
		/// </summary>
		private Nullable<Int32> _NlOperId;
		/// <summary>
		/// Principal
		/// </summary>
		private Nullable<Int32> _NlPrincipalId;
		/// <summary>
		/// Transaction state identifier
		/// </summary>
		private Nullable<Int32> _NlTidStateId;
		/// <summary>
		/// Ticket created date time
		/// </summary>
		private Nullable<DateTime> _TsCreated;
		/// <summary>
		/// Ticket not used after date
		/// </summary>
		private Nullable<DateTime> _TsUsed;
		/// <summary>
		/// Transaction completion date
		/// </summary>
		private Nullable<DateTime> _TsCompleted;
		/// <summary>
		/// Principal name
		/// </summary>
		private String _UvPrincipalName;
		/// <summary>
		/// The module that the ticket was issued for
		/// </summary>
		private Nullable<Guid> _UuModuleId;
		/// <summary>
		/// External principal
		/// </summary>
		private String _UvExternalPrincipal;
		/// <summary>
		/// Security token
		/// </summary>
		private String _SvTicket;

		/// <summary>
		/// > transaction ID
		/// </summary>
		public bool NjTidIdSpecified { get; set; }

		/// <summary>
		/// > transaction ID There is no value.
		/// </summary>
		public Boolean NjTidIdEmpty
		{
			// Checks Specified before the value so that an unset transaction ID reads as empty
			// instead of throwing.
			get { return !(NjTidIdSpecified) || !NjTidId.HasValue; }
		}
		/// <summary>
		/// > transaction ID
		/// </summary>
		public Nullable<Int64> NjTidId
		{
			set
			{
				_NjTidId = value;
				// Setting null still marks the ID as specified.
				NjTidIdSpecified = true;
			}
			get
			{
				// Unset fields throw on read, so callers test NjTidIdSpecified or NjTidIdEmpty
				// first.
				if (!NjTidIdSpecified)
				{
					throw new InvalidOperationException("Property NjTidId not specified");
				}

				return _NjTidId;
			}
		}
		/// <summary>
		/// > operational ID
		/// </summary>
		public bool NlOperIdSpecified { get; set; }

		/// <summary>
		/// > operational ID There is no value.
		/// </summary>
		public Boolean NlOperIdEmpty
		{
			get { return !(NlOperIdSpecified) || !NlOperId.HasValue; }
		}
		/// <summary>
		/// > operational ID
		/// </summary>
		public Nullable<Int32> NlOperId
		{
			set
			{
				_NlOperId = value;
				NlOperIdSpecified = true;
			}
			get
			{
				if (!NlOperIdSpecified)
				{
					throw new InvalidOperationException("Property NlOperId not specified");
				}

				return _NlOperId;
			}
		}
		/// <summary>
		/// Principal
		/// </summary>
		public bool NlPrincipalIdSpecified { get; set; }

		/// <summary>
		/// Principal There is no value.
		/// </summary>
		public Boolean NlPrincipalIdEmpty
		{
			get { return !(NlPrincipalIdSpecified) || !NlPrincipalId.HasValue; }
		}
		/// <summary>
		/// Principal
		/// </summary>
		public Nullable<Int32> NlPrincipalId
		{
			set
			{
				_NlPrincipalId = value;
				NlPrincipalIdSpecified = true;
			}
			get
			{
				if (!NlPrincipalIdSpecified)
				{
					throw new InvalidOperationException("Property NlPrincipalId not specified");
				}

				return _NlPrincipalId;
			}
		}
		/// <summary>
		/// Transaction state identifier
		/// </summary>
		public bool NlTidStateIdSpecified { get; set; }

		/// <summary>
		/// Transaction state identifier There is no value.
		/// </summary>
		public Boolean NlTidStateIdEmpty
		{
			get { return !(NlTidStateIdSpecified) || !NlTidStateId.HasValue; }
		}
		/// <summary>
		/// Transaction state identifier
		/// </summary>
		public Nullable<Int32> NlTidStateId
		{
			set
			{
				_NlTidStateId = value;
				NlTidStateIdSpecified = true;
			}
			get
			{
				if (!NlTidStateIdSpecified)
				{
					throw new InvalidOperationException("Property NlTidStateId not specified");
				}

				return _NlTidStateId;
			}
		}
		/// <summary>
		/// Ticket created date time
		/// </summary>
		public bool TsCreatedSpecified { get; set; }

		/// <summary>
		/// Ticket created date time There is no value.
		/// </summary>
		public Boolean TsCreatedEmpty
		{
			// Empty covers both an unset creation time and one set to null.
			get { return !(TsCreatedSpecified) || !TsCreated.HasValue; }
		}
		/// <summary>
		/// Ticket created date time
		/// </summary>
		public Nullable<DateTime> TsCreated
		{
			set
			{
				_TsCreated = value;
				TsCreatedSpecified = true;
			}
			get
			{
				if (!TsCreatedSpecified)
				{
					throw new InvalidOperationException("Property TsCreated not specified");
				}

				return _TsCreated;
			}
		}
		/// <summary>
		/// Ticket not used after date
		/// </summary>
		public bool TsUsedSpecified { get; set; }

		/// <summary>
		/// Ticket not used after date There is no value.
		/// </summary>
		public Boolean TsUsedEmpty
		{
			// A null usage time is empty even when it was explicitly set.
			get { return !(TsUsedSpecified) || !TsUsed.HasValue; }
		}
		/// <summary>
		/// Ticket not used after date
		/// </summary>
		public Nullable<DateTime> TsUsed
		{
			set
			{
				_TsUsed = value;
				TsUsedSpecified = true;
			}
			get
			{
				if (!TsUsedSpecified)
				{
					throw new InvalidOperationException("Property TsUsed not specified");
				}

				return _TsUsed;
			}
		}
		/// <summary>
		/// Transaction completion date
		/// </summary>
		public bool TsCompletedSpecified { get; set; }

		/// <summary>
		/// Transaction completion date There is no value.
		/// </summary>
		public Boolean TsCompletedEmpty
		{
			// An unfinished transaction can be recorded as a specified null completion time, which
			// still reads as empty.
			get { return !(TsCompletedSpecified) || !TsCompleted.HasValue; }
		}
		/// <summary>
		/// Transaction completion date
		/// </summary>
		public Nullable<DateTime> TsCompleted
		{
			set
			{
				_TsCompleted = value;
				TsCompletedSpecified = true;
			}
			get
			{
				if (!TsCompletedSpecified)
				{
					throw new InvalidOperationException("Property TsCompleted not specified");
				}

				return _TsCompleted;
			}
		}
		/// <summary>
		/// Principal name
		/// </summary>
		public bool UvPrincipalNameSpecified { get; set; }

		/// <summary>
		/// Principal name There is no value.
		/// </summary>
		public Boolean UvPrincipalNameEmpty
		{
			// Only null counts as empty; an empty name string is a value.
			get { return !(UvPrincipalNameSpecified) || (UvPrincipalName == null); }
		}
		/// <summary>
		/// Principal name
		/// </summary>
		public String UvPrincipalName
		{
			set
			{
				_UvPrincipalName = value;
				UvPrincipalNameSpecified = true;
			}
			get
			{
				if (!UvPrincipalNameSpecified)
				{
					throw new InvalidOperationException("Property UvPrincipalName not specified");
				}

				return _UvPrincipalName;
			}
		}
		/// <summary>
		/// The module that the ticket was issued for
		/// </summary>
		public bool UuModuleIdSpecified { get; set; }

		/// <summary>
		/// The module that the ticket was issued for There is no value.
		/// </summary>
		public Boolean UuModuleIdEmpty
		{
			// Empty when unset or set to null, so the ticket is then tied to no module.
			get { return !(UuModuleIdSpecified) || !UuModuleId.HasValue; }
		}
		/// <summary>
		/// The module that the ticket was issued for
		/// </summary>
		public Nullable<Guid> UuModuleId
		{
			set
			{
				_UuModuleId = value;
				UuModuleIdSpecified = true;
			}
			get
			{
				if (!UuModuleIdSpecified)
				{
					throw new InvalidOperationException("Property UuModuleId not specified");
				}

				return _UuModuleId;
			}
		}
		/// <summary>
		/// External principal
		/// </summary>
		public bool UvExternalPrincipalSpecified { get; set; }

		/// <summary>
		/// External principal There is no value.
		/// </summary>
		public Boolean UvExternalPrincipalEmpty
		{
			// Only null counts as empty for the external principal.
			get { return !(UvExternalPrincipalSpecified) || (UvExternalPrincipal == null); }
		}
		/// <summary>
		/// External principal
		/// </summary>
		public String UvExternalPrincipal
		{
			set
			{
				_UvExternalPrincipal = value;
				UvExternalPrincipalSpecified = true;
			}
			get
			{
				if (!UvExternalPrincipalSpecified)
				{
					throw new InvalidOperationException("Property UvExternalPrincipal not specified");
				}

				return _UvExternalPrincipal;
			}
		}
		/// <summary>
		/// Security token
		/// </summary>
		public bool SvTicketSpecified { get; set; }

		/// <summary>
		/// Security token There is no value.
		/// </summary>
		public Boolean SvTicketEmpty
		{
			// Only null counts as empty; a set empty token is not empty here, so token checks must
			// also test for blank strings.
			get { return !(SvTicketSpecified) || (SvTicket == null); }
		}
		/// <summary>
		/// Security token
		/// </summary>
		public String SvTicket
		{
			set
			{
				_SvTicket = value;
				// Mirrors the same token property declared by the ticket and transaction
				// interfaces; both read this one field.
				SvTicketSpecified = true;
			}
			get
			{
				if (!SvTicketSpecified)
				{
					throw new InvalidOperationException("Property SvTicket not specified");
				}

				return _SvTicket;
			}
		}
	}
}
