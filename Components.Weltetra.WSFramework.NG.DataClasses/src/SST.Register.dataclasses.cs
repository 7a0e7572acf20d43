/*
 * Maps one operator record as a historical entity whose id and sid are the base class's Id and Sid
 * under different property names. Every select overload forwards to the matching
 * HistoricalDataEntity helper with TOperSST as the result type. The framework then calls back into
 * SelectInternal, which runs the same data-context query for each permitted select operation.
 * Insert and delete variants run a base step and then register this entity with the data context.
 * Persist writes the entity according to its UpdateMode.
 */
#pragma warning disable 169, 618, 108

#region Imports

using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Collections.Generic;

using Components.Weltetra.WSFramework.NG.DataInterfaces.SST;
using global::Weltetra.WSFramework.Attributes;
using global::Weltetra.WSFramework.BaseInterfaces;
using global::Weltetra.WSFramework.Entity;
using global::Weltetra.WSFramework.Interface;
using global::Weltetra.WSFramework.Interface.Entity;

using global::Weltetra.Component.Interfaces;

#endregion

namespace Components.Weltetra.WSFramework.NG.DataClasses
{
	/// <summary>
	/// Component for interface ITOper
	/// </summary>
	[PrimaryBusinessInterface(typeof(ITOper))]
	[Component]
	public class TOperSST : HistoricalDataEntity, ITOper
	{
		/// <summary>
		/// Backing field for UvOperName. Its value counts only once UvOperNameSpecified is true,
		/// because the getter refuses to return it before then.
		/// </summary>
		private string _UvOperName;

		/// <summary>
		/// Casts the base's stored old instance to this type. A null stored instance comes back as
		/// null, and an instance of another type throws InvalidCastException.
		/// </summary>
		public TOperSST GetInstanceOld()
		{
			return (TOperSST)_instanceOld;
		}

		/// <summary>
		/// Overrides the base with a constant string equal to this class's name.
		/// </summary>
		public override string GetVersionPrefix()
		{
			return "TOperSST";
		}

		public bool UvOperNameSpecified { get; set; }

		public bool UvOperNameEmpty
		{
			// The || short-circuits, so an unspecified name never reaches the throwing getter. For
			// example, specified with null gives true, and specified with "A" gives false.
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
				// Setting null still marks the name as specified, so afterwards the getter returns
				// null instead of throwing, while UvOperNameEmpty reports true.
				UvOperNameSpecified = true;
			}
		}

		/// <summary>
		/// NlOperId is an alias of the base Id, so writing either one changes the value read
		/// through the other.
		/// </summary>
		public int? NlOperId
		{
			get { return Id; }
			set { Id = value; }
		}

		/// <summary>
		/// Shares the base IdSpecified flag, so specifying NlOperId also specifies Id.
		/// </summary>
		public bool NlOperIdSpecified
		{
			get { return IdSpecified; }
			set { IdSpecified = value; }
		}

		public bool NlOperIdEmpty
		{
			get { return IdEmpty; }
		}

		/// <summary>
		/// NjOperSid is an alias of the base Sid, in the same way NlOperId aliases Id.
		/// </summary>
		public long? NjOperSid
		{
			get { return Sid; }
			set { Sid = value; }
		}

		public bool NjOperSidSpecified
		{
			get { return SidSpecified; }
			set { SidSpecified = value; }
		}

		public bool NjOperSidEmpty
		{
			get { return SidEmpty; }
		}

		public TOperSST SelectByEntityId()
		{
			// The cast to CommonDataEntity reaches that class's SelectByEntityIdInternal, with
			// this instance supplying the entity id.
			return ((CommonDataEntity)this).SelectByEntityIdInternal<TOperSST>();
		}

		/// <summary>
		/// The static overloads only forward their arguments and fix TOperSST as the result type;
		/// the lock mode defaults to whatever the base helper chooses when it is omitted.
		/// </summary>
		public static TOperSST SelectById(int id)
		{
			return HistoricalDataEntity.SelectByIdInternal<TOperSST>(id);
		}

		public static TOperSST SelectById(int id, SelectLockModeEnum lockMode)
		{
			return HistoricalDataEntity.SelectByIdInternal<TOperSST>(id, lockMode);
		}

		public static IList<TOperSST> SelectByFk<IFk>(int fkId)
		{
			// IFk is passed through unchanged as the first type argument of SelectByFkInternal,
			// and fkId is the key value to match.
			return HistoricalDataEntity.SelectByFkInternal<IFk, TOperSST>(fkId);
		}

		public static IList<TOperSST> SelectByFk<IFk>(int fkId, SelectLockModeEnum lockMode)
		{
			return HistoricalDataEntity.SelectByFkInternal<IFk, TOperSST>(fkId, lockMode);
		}

		public IList<TOperSST> SelectByPattern()
		{
			// This instance itself is the pattern, so the caller fills in the properties to match
			// before calling.
			return HistoricalDataEntity.SelectByPatternInternal<TOperSST>(this);
		}

		public IList<TOperSST> SelectByPattern(SelectLockModeEnum lockMode)
		{
			return HistoricalDataEntity.SelectByPatternInternal<TOperSST>(this, lockMode);
		}

		public static TOperSST SelectById(int id, DateTime time)
		{
			return HistoricalDataEntity.SelectByIdInternal<TOperSST>(id, time);
		}

		/// <summary>
		/// Overloads that take a SelectHistoricalModeEnum return a list. Overloads with only a time
		/// and/or a lock mode return a single entity.
		/// </summary>
		public static IList<TOperSST> SelectById(int id, SelectHistoricalModeEnum selectMode)
		{
			return HistoricalDataEntity.SelectByIdInternal<TOperSST>(id, selectMode);
		}

		public static IList<TOperSST> SelectById(int id, DateTime time, SelectHistoricalModeEnum selectMode)
		{
			return HistoricalDataEntity.SelectByIdInternal<TOperSST>(id, time, selectMode);
		}

		public static IList<TOperSST> SelectById(int id, SelectLockModeEnum lockMode, SelectHistoricalModeEnum selectMode)
		{
			return HistoricalDataEntity.SelectByIdInternal<TOperSST>(id, lockMode, selectMode);
		}

		public static IList<TOperSST> SelectById(int id, DateTime time, SelectLockModeEnum lockMode, SelectHistoricalModeEnum selectMode)
		{
			return HistoricalDataEntity.SelectByIdInternal<TOperSST>(id, time, lockMode, selectMode);
		}

		public static TOperSST SelectById(int id, DateTime time, SelectLockModeEnum lockMode)
		{
			return HistoricalDataEntity.SelectByIdInternal<TOperSST>(id, time, lockMode);
		}

		public static IList<TOperSST> SelectByFk<IFk>(int fkId, DateTime time)
		{
			return HistoricalDataEntity.SelectByFkInternal<IFk, TOperSST>(fkId, time);
		}

		public static IList<TOperSST> SelectByFk<IFk>(int fkId, SelectHistoricalModeEnum selectMode)
		{
			return HistoricalDataEntity.SelectByFkInternal<IFk, TOperSST>(fkId, selectMode);
		}

		public static IList<TOperSST> SelectByFk<IFk>(int fkId, DateTime time, SelectHistoricalModeEnum selectMode)
		{
			return HistoricalDataEntity.SelectByFkInternal<IFk, TOperSST>(fkId, time, selectMode);
		}

		public static IList<TOperSST> SelectByFk<IFk>(int fkId, SelectLockModeEnum lockMode, SelectHistoricalModeEnum selectMode)
		{
			return HistoricalDataEntity.SelectByFkInternal<IFk, TOperSST>(fkId, lockMode, selectMode);
		}

		public static IList<TOperSST> SelectByFk<IFk>(int fkId, DateTime time, SelectLockModeEnum lockMode, SelectHistoricalModeEnum selectMode)
		{
			return HistoricalDataEntity.SelectByFkInternal<IFk, TOperSST>(fkId, time, lockMode, selectMode);
		}

		public static IList<TOperSST> SelectByFk<IFk>(int fkId, DateTime time, SelectLockModeEnum lockMode)
		{
			return HistoricalDataEntity.SelectByFkInternal<IFk, TOperSST>(fkId, time, lockMode);
		}

		public IList<TOperSST> SelectByPattern(DateTime time)
		{
			return HistoricalDataEntity.SelectByPatternInternal<TOperSST>(this, time);
		}

		public IList<TOperSST> SelectByPattern(SelectHistoricalModeEnum selectMode)
		{
			return HistoricalDataEntity.SelectByPatternInternal<TOperSST>(this, selectMode);
		}

		public IList<TOperSST> SelectByPattern(DateTime time, SelectHistoricalModeEnum selectMode)
		{
			return HistoricalDataEntity.SelectByPatternInternal<TOperSST>(this, time, selectMode);
		}

		public IList<TOperSST> SelectByPattern(SelectLockModeEnum lockMode, SelectHistoricalModeEnum selectMode)
		{
			return HistoricalDataEntity.SelectByPatternInternal<TOperSST>(this, lockMode, selectMode);
		}

		/// <summary>
		/// The untyped Select uses this instance as the pattern, takes no lock, and asks for the
		/// BusinessCurrent historical mode.
		/// </summary>
		public override System.Collections.IEnumerable Select()
		{
			return SelectByPattern(SelectLockModeEnum.NoLock, SelectHistoricalModeEnum.BusinessCurrent);
		}

		public IList<TOperSST> SelectByPattern(DateTime time, SelectLockModeEnum lockMode, SelectHistoricalModeEnum selectMode)
		{
			return HistoricalDataEntity.SelectByPatternInternal<TOperSST>(this, time, lockMode, selectMode);
		}

		public IList<TOperSST> SelectByPattern(DateTime time, SelectLockModeEnum lockMode)
		{
			return HistoricalDataEntity.SelectByPatternInternal<TOperSST>(this, time, lockMode);
		}

		public override void Delete()
		{
			// Runs the base's delete step first, then passes this entity to the data context's
			// DeleteOnSubmit. The three other delete variants differ only in which base step runs
			// first.
			base.DeleteInternal();
			WeltetraWSFrameworkNGDataContext dataContext = base.GetDataContext<WeltetraWSFrameworkNGDataContext>();
			dataContext.DeleteOnSubmit(this);
		}

		public override void DeletePermanent()
		{
			base.DeletePermanentInternal();
			WeltetraWSFrameworkNGDataContext dataContext = base.GetDataContext<WeltetraWSFrameworkNGDataContext>();
			dataContext.DeleteOnSubmit(this);
		}

		public override void DeleteHistorical()
		{
			base.DeleteHistoricalInternal();
			WeltetraWSFrameworkNGDataContext dataContext = base.GetDataContext<WeltetraWSFrameworkNGDataContext>();
			dataContext.DeleteOnSubmit(this);
		}

		public override void DeleteHistorical(DateTime thTo)
		{
			base.DeleteHistoricalInternal(thTo);
			WeltetraWSFrameworkNGDataContext dataContext = base.GetDataContext<WeltetraWSFrameworkNGDataContext>();
			dataContext.DeleteOnSubmit(this);
		}

		public override void Update()
		{
			// The update variants only call the base; unlike Insert and Delete, they register
			// nothing with the data context here.
			base.UpdateInternal();
		}

		public override void UpdateRevision()
		{
			base.UpdateRevisionInternal();
		}

		public override void UpdateRevision(DateTime thWhen)
		{
			base.UpdateRevisionInternal(thWhen);
		}

		public override void UpdateChange()
		{
			base.UpdateChangeInternal();
		}

		public override void UpdateChange(DateTime thWhen)
		{
			base.UpdateChangeInternal(thWhen);
		}

		public override void Insert()
		{
			// Runs the base insert step first, then passes this entity to InsertOnSubmit. The
			// historical variants pass their nullable validity bounds through unchanged.
			base.InsertInternal();
			WeltetraWSFrameworkNGDataContext dataContext = base.GetDataContext<WeltetraWSFrameworkNGDataContext>();
			dataContext.InsertOnSubmit(this);
		}

		public override void InsertHistorical()
		{
			base.InsertHistoricalInternal();
			WeltetraWSFrameworkNGDataContext dataContext = base.GetDataContext<WeltetraWSFrameworkNGDataContext>();
			dataContext.InsertOnSubmit(this);
		}

		public override void InsertHistorical(DateTime? thFrom)
		{
			base.InsertHistoricalInternal(thFrom);
			WeltetraWSFrameworkNGDataContext dataContext = base.GetDataContext<WeltetraWSFrameworkNGDataContext>();
			dataContext.InsertOnSubmit(this);
		}

		public override void InsertHistorical(DateTime? thFrom, DateTime? thTo)
		{
			base.InsertHistoricalInternal(thFrom, thTo);
			WeltetraWSFrameworkNGDataContext dataContext = base.GetDataContext<WeltetraWSFrameworkNGDataContext>();
			dataContext.InsertOnSubmit(this);
		}

		public override void Persist()
		{
			// The base Persist runs before any write. This data context comes from the transaction
			// context, whereas the other methods call GetDataContext directly.
			base.Persist();
			WeltetraWSFrameworkNGDataContext dataContext = base.GetTransactionContext().GetDataContext<WeltetraWSFrameworkNGDataContext>();
			// Each of Insert, Update and Delete calls its own TOperSST method on the context. Any
			// other UpdateMode writes nothing after the base step.
			switch (this.UpdateMode)
			{
				case UpdateModeEnum.Insert:
					dataContext.InsertTOperSST(this);
					return;
				case UpdateModeEnum.Update:
					dataContext.UpdateTOperSST(this);
					return;
				case UpdateModeEnum.Delete:
					dataContext.DeleteTOperSST(this);
					return;
				default:
					return;
			}
		}

		public override IList<TResult> Select<TResult>(TResult pattern)
		{
			// The cast goes through object because a generic TResult cannot be cast straight to
			// TOperSST. Both casts use as, so a mismatch yields null instead of throwing. For
			// example, Select<TOperSST>(p) returns the query list, while Select<object>(p) returns
			// null, because IList<TOperSST> is not an IList<object>.
			return SelectInternal((object)pattern as TOperSST) as IList<TResult>;
		}

		public IList<TOperSST> SelectInternal(TOperSST pattern)
		{
			WeltetraWSFrameworkNGDataContext dataContext = base.GetDataContext<WeltetraWSFrameworkNGDataContext>();
			// The operation set by the base, not the pattern, decides whether the query may run.
			// Each permitted case calls the same callSgTOperSSST with the pattern, which can be
			// null when it comes from a mismatched Select<TResult>.
			switch (base.SCUDOperation)
			{
				case CUDOperationsEnum.SelectById:
					return dataContext.callSgTOperSSST(pattern);
				case CUDOperationsEnum.SelectByFk:
					return dataContext.callSgTOperSSST(pattern);
				case CUDOperationsEnum.SelectByPattern:
					return dataContext.callSgTOperSSST(pattern);
				case CUDOperationsEnum.SelectByEntityId:
					return dataContext.callSgTOperSSST(pattern);
				case CUDOperationsEnum.SelectByTime:
					return dataContext.callSgTOperSSST(pattern);
				case CUDOperationsEnum.Select:
					return dataContext.callSgTOperSSST(pattern);
				default:
					// Any other operation, such as one for inserting or deleting, is rejected with
					// a message that names the operation.
					throw new InvalidOperationException("Operation " + base.SCUDOperation + " is forbidden on TOperSST");
			}
		}

		public TOperSST()
		{
		}
	}
}
