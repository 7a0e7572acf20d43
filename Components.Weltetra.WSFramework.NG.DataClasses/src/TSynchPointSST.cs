namespace Components.Weltetra.WSFramework.NG.DataClasses {
	using System;

	using global::Weltetra.Component.Interfaces;
	using global::Weltetra.WSFramework.Attributes;
	using global::Weltetra.WSFramework.Entity;
	using global::Weltetra.WSFramework.Interface;
	using Weltetra.WSFramework.NG.DataInterfaces;
	using Weltetra.WSFramework.NG.DataInterfaces.SST;
	using Components.Weltetra.WSFramework.NG.DataClasses;

	using Components = Weltetra.WSFramework.NG.DataClasses;

	/// <summary>
	///  All other entity properties.
	/// </summary>
	[Component]
	[PrimaryBusinessInterface(typeof(ITSynchPoint))]
	public class TSynchPointSST 	: BaseDataEntity
		, IWSSynchPoint
		, ITSynchPoint
		, ITSynchPointEntity
		, ITSynchPointPropertyInterface.ISvName
		, ITSynchPointPropertyInterface.ISvOwner
		, ITSynchPointPropertyInterface.INjCounter
		, IMetaInterface
		, ITSynchPointPropertyInterface.ITSynchPointHelper
		, ITSynchPointPropertyInterface.ITSynchPointEntityHelper
	{

		/// <summary>
		/// Synchronization point name; e.g. number of the transaction to wait.
		/// </summary>
		private String _SvName;
		/// <summary>
		/// The name of the client running the synchronization process.
		/// </summary>
		private String _SvOwner;
		/// <summary>
		/// Number of jobs wishing to pass through the point.
		/// </summary>
		private Nullable<Int64> _NjCounter;

		/// <summary>
		/// Gets old instance of the entity (before update or reload)
		/// </summary>
		public TSynchPointSST GetInstanceOld()
		{
			// Returns null when no earlier state is held; the cast throws if the stored old
			// instance is of another entity type.
			return (TSynchPointSST)_instanceOld;
		}

		/// <summary>
		/// </summary>
		/// <returns>Prefix used for mesuring changes of interfaces</returns>
		public override String GetVersionPrefix()
		{
			// Must stay unique per entity class and unchanged, since changes of interfaces are
			// measured under this prefix.
			return "TSynchPointSST";
		}

		/// <summary>
		/// Synchronization point name; e.g. number of the transaction to wait.
		/// </summary>
		public bool SvNameSpecified { get; set; }

		/// <summary>
		/// Synchronization point name; e.g. number of the transaction to wait. There is no value.
		/// </summary>
		public Boolean SvNameEmpty
		{
			// Only null counts as empty; a set empty string is a name.
			get { return !(SvNameSpecified) || (SvName == null); }
		}
		/// <summary>
		/// Synchronization point name; e.g. number of the transaction to wait.
		/// </summary>
		public String SvName
		{
			set
			{
				_SvName = value;
				// Assigning null still marks the name as specified, keeping explicit null apart
				// from unset.
				SvNameSpecified = true;
			}
			get
			{
				if (!SvNameSpecified)
				{
					throw new InvalidOperationException("Property SvName not specified");
				}

				return _SvName;
			}
		}
		/// <summary>
		/// The name of the client running the synchronization process.
		/// </summary>
		public bool SvOwnerSpecified { get; set; }

		/// <summary>
		/// The name of the client running the synchronization process. There is no value.
		/// </summary>
		public Boolean SvOwnerEmpty
		{
			get { return !(SvOwnerSpecified) || (SvOwner == null); }
		}
		/// <summary>
		/// The name of the client running the synchronization process.
		/// </summary>
		public String SvOwner
		{
			set
			{
				_SvOwner = value;
				SvOwnerSpecified = true;
			}
			get
			{
				if (!SvOwnerSpecified)
				{
					throw new InvalidOperationException("Property SvOwner not specified");
				}

				return _SvOwner;
			}
		}
		/// <summary>
		/// Number of jobs wishing to pass through the point.
		/// </summary>
		public bool NjCounterSpecified { get; set; }

		/// <summary>
		/// Number of jobs wishing to pass through the point. There is no value.
		/// </summary>
		public Boolean NjCounterEmpty
		{
			// Short-circuit order keeps the throwing getter from being read while the counter is
			// unset.
			get { return !(NjCounterSpecified) || !NjCounter.HasValue; }
		}
		/// <summary>
		/// Number of jobs wishing to pass through the point.
		/// </summary>
		public Nullable<Int64> NjCounter
		{
			set
			{
				_NjCounter = value;
				NjCounterSpecified = true;
			}
			get
			{
				if (!NjCounterSpecified)
				{
					throw new InvalidOperationException("Property NjCounter not specified");
				}

				return _NjCounter;
			}
		}
		///<summary>Persists entity to DB, shoult be called from each entity that override's this method</summary>
		public override void Persist()
		{
			// The base class runs first, before the point's own statement is issued.
			base.Persist();

			// Uses the transaction's data context so the write joins the current transaction.
			var dml = GetTransactionContext().GetDataContext<WeltetraWSFrameworkNGDataContext>();

			// Only insert, update and delete write; other modes leave the database unchanged.
			switch (UpdateMode)
			{
				case global::Weltetra.WSFramework.Interface.Entity.UpdateModeEnum.Insert:
					dml.InsertTSynchPointSST(this);
					break;
				case global::Weltetra.WSFramework.Interface.Entity.UpdateModeEnum.Update:
					dml.UpdateTSynchPointSST(this);
					break;
				case global::Weltetra.WSFramework.Interface.Entity.UpdateModeEnum.Delete:
					dml.DeleteTSynchPointSST(this);
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// </summary>
		/// <param name="pattern">Prototype</param>
		/// <returns>Selected enitities</returns>
		public override System.Collections.Generic.IList<TResult> Select<TResult>(TResult pattern)
		{
			// A pattern of another type becomes null; the call always ends in SelectInternal's
			// exception.
			return SelectInternal(pattern as TSynchPointSST) as System.Collections.Generic.IList<TResult>;

		}
		/// <summary>
		/// </summary>
		/// <param name="pattern">Prototype</param>
		/// <returns>Selected enitities</returns>
		public System.Collections.Generic.IList<TSynchPointSST> SelectInternal(TSynchPointSST pattern)
		{
			var dml = GetDataContext<WeltetraWSFrameworkNGDataContext>();
			var operation = SCUDOperation;

			// Querying synchronization points is always refused, whatever the pattern.
			throw new InvalidOperationException("Operation " + operation + " is forbidden on TSynchPointSST");
		}
	}
}
