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
	[PrimaryBusinessInterface(typeof(ITScheduledJob))]
	public class TScheduledJobSST 	: BaseDataEntity
		, IWSScheduledJob
		, ITScheduledJob
		, ITScheduledJobEntity
		, ITScheduledJobPropertyInterface.INjJobId
		, ITScheduledJobPropertyInterface.ISvJobName
		, ITScheduledJobPropertyInterface.ISvCronSchedule
		, ITScheduledJobPropertyInterface.ITsRunAt
		, ITScheduledJobPropertyInterface.IUuComponent
		, ITScheduledJobPropertyInterface.IUvUserDataIn
		, ITScheduledJobPropertyInterface.ITsLastRun
		, ITScheduledJobPropertyInterface.ILvRunOnlyOnce
		, ITScheduledJobPropertyInterface.INlDone
		, IMetaInterface
		, ITScheduledJobPropertyInterface.ITScheduledJobHelper
		, ITScheduledJobPropertyInterface.ITScheduledJobEntityHelper
	{

		/// <summary>
		/// Identifier of job.
		/// </summary>
		private Int64? _NjJobId;
		/// <summary>
		/// Name of job.
		/// </summary>
		private String _SvJobName;
		/// <summary>
		/// Job's cron schedule; see CRON.
		/// </summary>
		private String _SvCronSchedule;
		/// <summary>
		/// Time of next run for recurring job or exact time to run for job, that has to be run only one time.
		/// </summary>
		private Nullable<DateTime> _TsRunAt;
		/// <summary>
		/// UUID of component the job belongs to.
		/// </summary>
		private Nullable<Guid> _UuComponent;
		/// <summary>
		/// user input data for job.
		/// </summary>
		private String _UvUserDataIn;
		/// <summary>
		/// time when job was run last time.
		/// </summary>
		private Nullable<DateTime> _TsLastRun;
		/// <summary>
		/// When true, the job is run only on time set in TSRUNAT. Should be used for jobs that are periodic by nature but are planned to run only once.
		/// </summary>
		private Nullable<bool> _LvRunOnlyOnce;
		/// <summary>
		/// When TYPE = O (onetime job), this attribute determines if job has been finished.
		/// </summary>
		private Nullable<Int32> _NlDone;

		/// <summary>
		/// Gets old instance of the entity (before update or reload)
		/// </summary>
		public TScheduledJobSST GetInstanceOld()
		{
			// Returns null when no earlier state is held; the cast throws if the stored old
			// instance is of another entity type.
			return (TScheduledJobSST)_instanceOld;
		}

		/// <summary>
		/// </summary>
		/// <returns>Prefix used for mesuring changes of interfaces</returns>
		public override String GetVersionPrefix()
		{
			// Must stay unique per entity class and unchanged, since changes of interfaces are
			// measured under this prefix.
			return "TScheduledJobSST";
		}

		/// <summary>
		/// Identifier of job.
		/// </summary>
		public bool NjJobIdSpecified { get; set; }

		/// <summary>
		/// Identifier of job. There is no value.
		/// </summary>
		public Boolean NjJobIdEmpty
		{
			// Checks Specified first so that reading NjJobId, which throws while unspecified, is
			// never reached; an unset field counts as empty rather than failing.
			get { return !(NjJobIdSpecified) || !NjJobId.HasValue; }
		}
		/// <summary>
		/// Identifier of job.
		/// </summary>
		public Int64? NjJobId
		{
			// Assigning null still marks the property as specified, so an explicit null differs
			// from never having been set.
			set
			{
				_NjJobId = value;
				NjJobIdSpecified = true;
			}
			get
			{
				// Reading an unset property fails loudly instead of returning null, so a default
				// is never mistaken for a stored value.
				if (!NjJobIdSpecified)
				{
					throw new InvalidOperationException("Property NjJobId not specified");
				}

				return _NjJobId;
			}
		}
		/// <summary>
		/// Name of job.
		/// </summary>
		public bool SvJobNameSpecified { get; set; }

		/// <summary>
		/// Name of job. There is no value.
		/// </summary>
		public Boolean SvJobNameEmpty
		{
			// Only null counts as empty; an empty string that was set is a value.
			get { return !(SvJobNameSpecified) || (SvJobName == null); }
		}
		/// <summary>
		/// Name of job.
		/// </summary>
		public String SvJobName
		{
			set
			{
				_SvJobName = value;
				SvJobNameSpecified = true;
			}
			get
			{
				if (!SvJobNameSpecified)
				{
					throw new InvalidOperationException("Property SvJobName not specified");
				}

				return _SvJobName;
			}
		}
		/// <summary>
		/// Job's cron schedule; see CRON.
		/// </summary>
		public bool SvCronScheduleSpecified { get; set; }

		/// <summary>
		/// Job's cron schedule; see CRON. There is no value.
		/// </summary>
		public Boolean SvCronScheduleEmpty
		{
			// A set but empty string is not treated as empty here, so any cron text check must
			// happen elsewhere.
			get { return !(SvCronScheduleSpecified) || (SvCronSchedule == null); }
		}
		/// <summary>
		/// Job's cron schedule; see CRON.
		/// </summary>
		public String SvCronSchedule
		{
			set
			{
				_SvCronSchedule = value;
				SvCronScheduleSpecified = true;
			}
			get
			{
				if (!SvCronScheduleSpecified)
				{
					throw new InvalidOperationException("Property SvCronSchedule not specified");
				}

				return _SvCronSchedule;
			}
		}
		/// <summary>
		/// Time of next run for recurring job or exact time to run for job, that has to be run only one time.
		/// </summary>
		public bool TsRunAtSpecified { get; set; }

		/// <summary>
		/// Time of next run for recurring job or exact time to run for job, that has to be run only one time. There is no value.
		/// </summary>
		public Boolean TsRunAtEmpty
		{
			// Short-circuit order matters: with the operands swapped, the getter would throw for
			// an unset run time.
			get { return !(TsRunAtSpecified) || !TsRunAt.HasValue; }
		}
		/// <summary>
		/// Time of next run for recurring job or exact time to run for job, that has to be run only one time.
		/// </summary>
		public Nullable<DateTime> TsRunAt
		{
			set
			{
				_TsRunAt = value;
				TsRunAtSpecified = true;
			}
			get
			{
				if (!TsRunAtSpecified)
				{
					throw new InvalidOperationException("Property TsRunAt not specified");
				}

				return _TsRunAt;
			}
		}
		/// <summary>
		/// UUID of component the job belongs to.
		/// </summary>
		public bool UuComponentSpecified { get; set; }

		/// <summary>
		/// UUID of component the job belongs to. There is no value.
		/// </summary>
		public Boolean UuComponentEmpty
		{
			// Empty when unset or when set to null; either case leaves the job without a
			// component.
			get { return !(UuComponentSpecified) || !UuComponent.HasValue; }
		}
		/// <summary>
		/// UUID of component the job belongs to.
		/// </summary>
		public Nullable<Guid> UuComponent
		{
			set
			{
				_UuComponent = value;
				UuComponentSpecified = true;
			}
			get
			{
				if (!UuComponentSpecified)
				{
					throw new InvalidOperationException("Property UuComponent not specified");
				}

				return _UuComponent;
			}
		}
		/// <summary>
		/// user input data for job.
		/// </summary>
		public bool UvUserDataInSpecified { get; set; }

		/// <summary>
		/// user input data for job. There is no value.
		/// </summary>
		public Boolean UvUserDataInEmpty
		{
			// Only null counts as empty; whitespace or an empty string passes as user data.
			get { return !(UvUserDataInSpecified) || (UvUserDataIn == null); }
		}
		/// <summary>
		/// user input data for job.
		/// </summary>
		public String UvUserDataIn
		{
			set
			{
				_UvUserDataIn = value;
				UvUserDataInSpecified = true;
			}
			get
			{
				if (!UvUserDataInSpecified)
				{
					throw new InvalidOperationException("Property UvUserDataIn not specified");
				}

				return _UvUserDataIn;
			}
		}
		/// <summary>
		/// time when job was run last time.
		/// </summary>
		public bool TsLastRunSpecified { get; set; }

		/// <summary>
		/// time when job was run last time. There is no value.
		/// </summary>
		public Boolean TsLastRunEmpty
		{
			// A job that was set but never run reports empty through a null value.
			get { return !(TsLastRunSpecified) || !TsLastRun.HasValue; }
		}
		/// <summary>
		/// time when job was run last time.
		/// </summary>
		public Nullable<DateTime> TsLastRun
		{
			set
			{
				_TsLastRun = value;
				TsLastRunSpecified = true;
			}
			get
			{
				if (!TsLastRunSpecified)
				{
					throw new InvalidOperationException("Property TsLastRun not specified");
				}

				return _TsLastRun;
			}
		}
		/// <summary>
		/// When true, the job is run only on time set in TSRUNAT. Should be used for jobs that are periodic by nature but are planned to run only once.
		/// </summary>
		public bool LvRunOnlyOnceSpecified { get; set; }

		/// <summary>
		/// When true, the job is run only on time set in TSRUNAT. Should be used for jobs that are periodic by nature but are planned to run only once. There is no value.
		/// </summary>
		public Boolean LvRunOnlyOnceEmpty
		{
			// A null flag is empty, not false; callers must check emptiness before reading it as a
			// boolean.
			get { return !(LvRunOnlyOnceSpecified) || !LvRunOnlyOnce.HasValue; }
		}
		/// <summary>
		/// When true, the job is run only on time set in TSRUNAT. Should be used for jobs that are periodic by nature but are planned to run only once.
		/// </summary>
		public Nullable<bool> LvRunOnlyOnce
		{
			set
			{
				_LvRunOnlyOnce = value;
				LvRunOnlyOnceSpecified = true;
			}
			get
			{
				if (!LvRunOnlyOnceSpecified)
				{
					throw new InvalidOperationException("Property LvRunOnlyOnce not specified");
				}

				return _LvRunOnlyOnce;
			}
		}
		/// <summary>
		/// When TYPE = O (onetime job), this attribute determines if job has been finished.
		/// </summary>
		public bool NlDoneSpecified { get; set; }

		/// <summary>
		/// When TYPE = O (onetime job), this attribute determines if job has been finished. There is no value.
		/// </summary>
		public Boolean NlDoneEmpty
		{
			// Empty covers both never set and set to null, so a zero value is a real value and not
			// empty.
			get { return !(NlDoneSpecified) || !NlDone.HasValue; }
		}
		/// <summary>
		/// When TYPE = O (onetime job), this attribute determines if job has been finished.
		/// </summary>
		public Nullable<Int32> NlDone
		{
			set
			{
				_NlDone = value;
				NlDoneSpecified = true;
			}
			get
			{
				if (!NlDoneSpecified)
				{
					throw new InvalidOperationException("Property NlDone not specified");
				}

				return _NlDone;
			}
		}
		///<summary>Persists entity to DB, shoult be called from each entity that override's this method</summary>
		public override void Persist()
		{
			// The base class runs first, so its work on the entity is done before this class
			// issues its own statement.
			base.Persist();

			// The data context comes from the current transaction, so the statement commits or
			// rolls back with it.
			var dml = GetTransactionContext().GetDataContext<WeltetraWSFrameworkNGDataContext>();

			// Only insert, update and delete write anything; every other mode is silently ignored.
			switch (UpdateMode)
			{
				case global::Weltetra.WSFramework.Interface.Entity.UpdateModeEnum.Insert:
					dml.InsertTScheduledJobSST(this);
					break;
				case global::Weltetra.WSFramework.Interface.Entity.UpdateModeEnum.Update:
					dml.UpdateTScheduledJobSST(this);
					break;
				case global::Weltetra.WSFramework.Interface.Entity.UpdateModeEnum.Delete:
					dml.DeleteTScheduledJobSST(this);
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
			// Non-matching patterns become null through the "as" cast; the call still ends in the
			// exception thrown by SelectInternal.
			return SelectInternal(pattern as TScheduledJobSST) as System.Collections.Generic.IList<TResult>;

		}
		/// <summary>
		/// </summary>
		/// <param name="pattern">Prototype</param>
		/// <returns>Selected enitities</returns>
		public System.Collections.Generic.IList<TScheduledJobSST> SelectInternal(TScheduledJobSST pattern)
		{
			// The context is fetched but never used, since every path of this method throws.
			var dml = GetDataContext<WeltetraWSFrameworkNGDataContext>();
			var operation = SCUDOperation;

			// Selecting scheduled jobs is always refused; the message names the current operation
			// to show what was attempted.
			throw new InvalidOperationException("Operation " + operation + " is forbidden on TScheduledJobSST");
		}
	}
}
