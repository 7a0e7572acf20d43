/*
 * Maps one record type onto a relational store through an inherited historical-entity base. Each
 * column value sits in a private field paired with a Specified flag, and the getter refuses to
 * read a value whose flag was never set. The id and sid properties keep no storage of their own
 * and forward to the inherited Id and Sid. The many Select overloads only choose a lock mode, a
 * point in time and a historical mode, and pass them with the concrete type to inherited Internal
 * routines. Insert and the delete methods run their inherited step and then queue the object on
 * the data context, while Persist writes it later according to UpdateMode.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Weltetra.Component.Interfaces;
using Weltetra.WSFramework.Entity;
using Weltetra.WSFramework.Interface;
using Weltetra.WSFramework.Interface.Entity;
using Weltetra.WSFramework.Attributes;
using Components.Weltetra.WSFramework.NG.DataInterfaces.SST;
using Components.Weltetra.WSFramework.NG.DataInterfaces.StandardObjectTypes;
using Weltetra.WSFramework.DataInterfaces.StandardObjectTypes;

namespace Components.Weltetra.WSFramework.NG.DataClasses
{
	/// <summary>
	/// Registered as a component whose primary business interface is ICTidState. It is marked
	/// serializable, so its fields, including the Specified flags, are serialized with the object.
	/// </summary>
	[Component]
	[PrimaryBusinessInterface(typeof(ICTidState))]
	[global::System.SerializableAttribute()]
public class CTidStateSST    : HistoricalDataEntity,     IWSEnumCacheEntity,     ICTidState,     ICTidStateEntity,     ICTidStatePropertyInterface.INlTidStateId,     ICTidStatePropertyInterface.ICTidStateEntityHelper,     ICTidStatePropertyInterface.INjTidStateSid,     ICTidStatePropertyInterface.ICTidStateHelper,     IDBNGEnum,     IDBNGEnumEntity,     IDBNGEnumPropertyInterface.IImplAlias,     IDBNGEnumPropertyInterface.ISvExternalCode,     IDBNGEnumPropertyInterface.IDBNGEnumHelper,     IDBNGEnumPropertyInterface.IDBNGEnumEntityHelper,     IDBFWEnum,     IDBFWEnumEntity,     IDBNGEnumAppLayer,     IDBNGEnumAppLayerEntity,     IDBNGEnumAppLayerPropertyInterface.ISvRequestId,     IDBNGEnumAppLayerPropertyInterface.INlSelectMode,     IDBNGEnumAppLayerPropertyInterface.IDtHistorical,     IDBNGEnumAppLayerPropertyInterface.IDBNGEnumAppLayerHelper,     IDBNGEnumAppLayerPropertyInterface.IDBNGEnumAppLayerEntityHelper,     IMetaInterface
{
        		/// <summary>
        		/// Backing fields for the five column properties below. Each is read only through
        		/// its property, which checks the matching Specified flag first.
        		/// </summary>
        		private string _SvRequestId;
		private int? _NlSelectMode;
		private DateTime? _DtHistorical;
		private string _ImplAlias;
		private string _SvExternalCode;

	
	/// <summary>
	/// Returns the inherited _instanceOld as this type. The cast gives null when that field is null
	/// and throws InvalidCastException when it holds an object of another type.
	/// </summary>
	public CTidStateSST GetInstanceOld()
	{
		return (CTidStateSST) _instanceOld;
	}
	public override string GetVersionPrefix()
	{
		return "CTidStateSST";
	}

	#region implementation ICTidStateEntity Property SvRequestId
		/// <summary>
		/// The flag carries the same column metadata as the value, a varchar of size 22. It records
		/// whether SvRequestId has been assigned, and an assignment of null counts.
		/// </summary>
		[WSFrameworkType(AttributeParent = typeof(ICTidStateEntity), DTypeRelational = DTypeRelationalEnum.varchar, SizeRelational = "22")]
		public bool SvRequestIdSpecified {get; set;}

		/// <summary>
		/// The order of the test matters: when the flag is false the getter is never reached, so
		/// this reads true instead of throwing. After SvRequestId = null it is also true.
		/// </summary>
		public bool SvRequestIdEmpty {get {return !SvRequestIdSpecified || SvRequestId == null;}}

		[WSFrameworkType(AttributeParent = typeof(ICTidStateEntity), DTypeRelational = DTypeRelationalEnum.varchar, SizeRelational = "22")]
		public string SvRequestId 
		{
			get 
			{
				// Reading before any assignment throws, which separates never set from set to
				// null. Callers should test SvRequestIdSpecified or SvRequestIdEmpty first.
				if (!SvRequestIdSpecified) throw new InvalidOperationException("Property SvRequestId not specified");
				return _SvRequestId;
			}
			set 
			{
				_SvRequestId = (value == null) ? null : value;
				// Every assignment marks the property as specified, null included. Nothing here
				// clears the flag, so only setting SvRequestIdSpecified = false makes the value
				// unreadable again.
				SvRequestIdSpecified = true;
			}
		}
	#endregion implementation ICTidStateEntity Property SvRequestId
	#region implementation ICTidStateEntity Property NlSelectMode
		/// <summary>
		/// Same pattern as SvRequestId, for a nullable int mapped to a smallint of size 5.
		/// </summary>
		[WSFrameworkType(AttributeParent = typeof(ICTidStateEntity), DTypeRelational = DTypeRelationalEnum.smallint, SizeRelational = "5")]
		public bool NlSelectModeSpecified {get; set;}

		/// <summary>
		/// Example: after NlSelectMode = null, Specified is true and Empty is true; after
		/// NlSelectMode = 3, Empty is false. While the flag is unset, Empty is true and the
		/// throwing getter is not called.
		/// </summary>
		public bool NlSelectModeEmpty {get {return (!NlSelectModeSpecified || (NlSelectModeSpecified && NlSelectMode == null));}}

		[WSFrameworkType(AttributeParent = typeof(ICTidStateEntity), DTypeRelational = DTypeRelationalEnum.smallint, SizeRelational = "5")]
		public int? NlSelectMode 
		{
			get 
			{
				if (!NlSelectModeSpecified) throw new InvalidOperationException("Property NlSelectMode not specified");
				return _NlSelectMode;
			}
			set 
			{
				_NlSelectMode = (value == null) ? null : value;
				NlSelectModeSpecified = true;
			}
		}
	#endregion implementation ICTidStateEntity Property NlSelectMode
	#region implementation ICTidStateEntity Property DtHistorical
		/// <summary>
		/// Same pattern for a nullable DateTime mapped to a datetime of size 8.
		/// </summary>
		[WSFrameworkType(AttributeParent = typeof(ICTidStateEntity), DTypeRelational = DTypeRelationalEnum.datetime, SizeRelational = "8")]
		public bool DtHistoricalSpecified {get; set;}

		public bool DtHistoricalEmpty {get {return (!DtHistoricalSpecified || (DtHistoricalSpecified && DtHistorical == null));}}

		[WSFrameworkType(AttributeParent = typeof(ICTidStateEntity), DTypeRelational = DTypeRelationalEnum.datetime, SizeRelational = "8")]
		public DateTime? DtHistorical 
		{
			get 
			{
				if (!DtHistoricalSpecified) throw new InvalidOperationException("Property DtHistorical not specified");
				return _DtHistorical;
			}
			set 
			{
				_DtHistorical = (value == null) ? null : value;
				DtHistoricalSpecified = true;
			}
		}
	#endregion implementation ICTidStateEntity Property DtHistorical
	#region implementation ICTidState Property ImplAlias
		/// <summary>
		/// ImplAlias and SvExternalCode follow the same pattern as varchars of size 64. Their
		/// attributes name ICTidState as the parent rather than ICTidStateEntity.
		/// </summary>
		[WSFrameworkType(AttributeParent = typeof(ICTidState), DTypeRelational = DTypeRelationalEnum.varchar, SizeRelational = "64")]
		public bool ImplAliasSpecified {get; set;}

		public bool ImplAliasEmpty {get {return !ImplAliasSpecified || ImplAlias == null;}}

		[WSFrameworkType(AttributeParent = typeof(ICTidState), DTypeRelational = DTypeRelationalEnum.varchar, SizeRelational = "64")]
		public string ImplAlias 
		{
			get 
			{
				if (!ImplAliasSpecified) throw new InvalidOperationException("Property ImplAlias not specified");
				return _ImplAlias;
			}
			set 
			{
				_ImplAlias = (value == null) ? null : value;
				ImplAliasSpecified = true;
			}
		}
	#endregion implementation ICTidState Property ImplAlias
	#region implementation ICTidState Property SvExternalCode
		[WSFrameworkType(AttributeParent = typeof(ICTidState), DTypeRelational = DTypeRelationalEnum.varchar, SizeRelational = "64")]
		public bool SvExternalCodeSpecified {get; set;}

		public bool SvExternalCodeEmpty {get {return !SvExternalCodeSpecified || SvExternalCode == null;}}

		[WSFrameworkType(AttributeParent = typeof(ICTidState), DTypeRelational = DTypeRelationalEnum.varchar, SizeRelational = "64")]
		public string SvExternalCode 
		{
			get 
			{
				if (!SvExternalCodeSpecified) throw new InvalidOperationException("Property SvExternalCode not specified");
				return _SvExternalCode;
			}
			set 
			{
				_SvExternalCode = (value == null) ? null : value;
				SvExternalCodeSpecified = true;
			}
		}
	#endregion implementation ICTidState Property SvExternalCode
	#region implementation ICTidStatePropertyInterface.INlTidStateId Property NlTidStateId
		/// <summary>
		/// The key has no backing field: it reads and writes the inherited Id, and it is tagged
		/// both as the Id facet and as the entity key.
		/// </summary>
		[WSFrameworkType(AttributeParent = typeof(ICTidStatePropertyInterface.INlTidStateId), Facet = WSFrameworkType.FacetEnum.Id)]
		[WSFrameworkType(AttributeParent = typeof(ICTidStatePropertyInterface.INlTidStateId), Facet = WSFrameworkType.FacetEnum.EntityKey)]
		public int? NlTidStateId
		{
			get
			{
				return Id;
			}
			set
			{
				Id = value;
			}
		}
		/// <summary>
		/// The flag and the emptiness test forward to the inherited IdSpecified and IdEmpty, so
		/// setting NlTidStateId and setting Id are the same operation.
		/// </summary>
		public bool NlTidStateIdSpecified {get {return IdSpecified;} set {IdSpecified = value;}}

		public bool NlTidStateIdEmpty {get {return IdEmpty;}}
	#endregion implementation ICTidStatePropertyInterface.INlTidStateId Property NlTidStateId
	#region implementation ICTidStatePropertyInterface.INjTidStateSid Property NjTidStateSid
		/// <summary>
		/// Marked ServerOnlyDataAccess. Like the id, it stores nothing itself and forwards to the
		/// inherited Sid and its flags.
		/// </summary>
		[ServerOnlyDataAccess]
		[WSFrameworkType(AttributeParent = typeof(ICTidStatePropertyInterface.INjTidStateSid), Facet = WSFrameworkType.FacetEnum.Sid)]
		public long? NjTidStateSid
		{
			get
			{
				return Sid;
			}
			set
			{
				Sid = value;
			}
		}
		public bool NjTidStateSidSpecified {get {return SidSpecified;} set {SidSpecified = value;}}

		public bool NjTidStateSidEmpty {get {return SidEmpty;}}
	#endregion implementation ICTidStatePropertyInterface.INjTidStateSid Property NjTidStateSid
	#region implementation CTidStateSST methods

		/// <summary>
		/// Instance lookup by this object's own entity id. The inherited routine receives the
		/// concrete type as its type argument.
		/// </summary>
		public CTidStateSST SelectByEntityId()
		{
			return SelectByEntityIdInternal<CTidStateSST>();
		}

		/// <summary>
		/// The static lookups by id split by return type. Overloads taking only an id, an optional
		/// lock mode and an optional time return one object, and every overload taking a
		/// SelectHistoricalModeEnum returns a list.
		/// </summary>
		public static CTidStateSST SelectById(int id)
		{
			return SelectByIdInternal<CTidStateSST>(id);
		}

		public static CTidStateSST SelectById(int id, SelectLockModeEnum lockMode)
		{
			return SelectByIdInternal<CTidStateSST>(id, lockMode);
		}

		/// <summary>
		/// IFk names the foreign-key property interface to filter on, and fkId gives its value.
		/// Every SelectByFk overload returns a list.
		/// </summary>
		public static IList<CTidStateSST> SelectByFk<IFk>(int fkId)
		{
			return SelectByFkInternal<IFk, CTidStateSST>(fkId);
		}

		public static IList<CTidStateSST> SelectByFk<IFk>(int fkId, SelectLockModeEnum lockMode)
		{
			return SelectByFkInternal<IFk, CTidStateSST>(fkId, lockMode);
		}

		/// <summary>
		/// The pattern overloads are instance methods because this object itself is passed as the
		/// pattern. They differ only in time, lock mode and historical mode.
		/// </summary>
		public IList<CTidStateSST> SelectByPattern()
		{
			return SelectByPatternInternal<CTidStateSST>(this);
		}

		public IList<CTidStateSST> SelectByPattern(SelectLockModeEnum lockMode)
		{
			return SelectByPatternInternal<CTidStateSST>(this, lockMode);
		}

		public static CTidStateSST SelectById(int id, DateTime time)
		{
			return SelectByIdInternal<CTidStateSST>(id, time);
		}

		public static IList<CTidStateSST> SelectById(int id, SelectHistoricalModeEnum selectMode)
		{
			return SelectByIdInternal<CTidStateSST>(id, selectMode);
		}

		public static IList<CTidStateSST> SelectById(int id, DateTime time, SelectHistoricalModeEnum selectMode)
		{
			return SelectByIdInternal<CTidStateSST>(id, time, selectMode);
		}

		public static IList<CTidStateSST> SelectById(int id, SelectLockModeEnum lockMode, SelectHistoricalModeEnum selectMode)
		{
			return SelectByIdInternal<CTidStateSST>(id, lockMode, selectMode);
		}

		public static IList<CTidStateSST> SelectById(int id, DateTime time, SelectLockModeEnum lockMode, SelectHistoricalModeEnum selectMode)
		{
			return SelectByIdInternal<CTidStateSST>(id, time, lockMode, selectMode);
		}

		public static CTidStateSST SelectById(int id, DateTime time, SelectLockModeEnum lockMode)
		{
			return SelectByIdInternal<CTidStateSST>(id, time, lockMode);
		}

		public static IList<CTidStateSST> SelectByFk<IFk>(int fkId, DateTime time)
		{
			return SelectByFkInternal<IFk, CTidStateSST>(fkId, time);
		}

		public static IList<CTidStateSST> SelectByFk<IFk>(int fkId, SelectHistoricalModeEnum selectMode)
		{
			return SelectByFkInternal<IFk, CTidStateSST>(fkId, selectMode);
		}

		public static IList<CTidStateSST> SelectByFk<IFk>(int fkId, DateTime time, SelectHistoricalModeEnum selectMode)
		{
			return SelectByFkInternal<IFk, CTidStateSST>(fkId, time, selectMode);
		}

		public static IList<CTidStateSST> SelectByFk<IFk>(int fkId, SelectLockModeEnum lockMode, SelectHistoricalModeEnum selectMode)
		{
			return SelectByFkInternal<IFk, CTidStateSST>(fkId, lockMode, selectMode);
		}

		public static IList<CTidStateSST> SelectByFk<IFk>(int fkId, DateTime time, SelectLockModeEnum lockMode, SelectHistoricalModeEnum selectMode)
		{
			return SelectByFkInternal<IFk, CTidStateSST>(fkId, time, lockMode, selectMode);
		}

		public static IList<CTidStateSST> SelectByFk<IFk>(int fkId, DateTime time, SelectLockModeEnum lockMode)
		{
			return SelectByFkInternal<IFk, CTidStateSST>(fkId, time, lockMode);
		}

		public IList<CTidStateSST> SelectByPattern(DateTime time)
		{
			return SelectByPatternInternal<CTidStateSST>(this, time);
		}

		public IList<CTidStateSST> SelectByPattern(SelectHistoricalModeEnum selectMode)
		{
			return SelectByPatternInternal<CTidStateSST>(this, selectMode);
		}

		public IList<CTidStateSST> SelectByPattern(DateTime time, SelectHistoricalModeEnum selectMode)
		{
			return SelectByPatternInternal<CTidStateSST>(this, time, selectMode);
		}

		public IList<CTidStateSST> SelectByPattern(SelectLockModeEnum lockMode, SelectHistoricalModeEnum selectMode)
		{
			return SelectByPatternInternal<CTidStateSST>(this, lockMode, selectMode);
		}

		/// <summary>
		/// The untyped select uses no locking and the BusinessCurrent historical mode, through the
		/// pattern overload built on this instance.
		/// </summary>
		public override IEnumerable Select()
		{
			return SelectByPattern(SelectLockModeEnum.NoLock, SelectHistoricalModeEnum.BusinessCurrent);
		}

		public IList<CTidStateSST> SelectByPattern(DateTime time, SelectLockModeEnum lockMode, SelectHistoricalModeEnum selectMode)
		{
			return SelectByPatternInternal<CTidStateSST>(this, time, lockMode, selectMode);
		}

		public IList<CTidStateSST> SelectByPattern(DateTime time, SelectLockModeEnum lockMode)
		{
			return SelectByPatternInternal<CTidStateSST>(this, time, lockMode);
		}

		/// <summary>
		/// Runs the inherited delete step first, then queues this object on the data context
		/// through DeleteOnSubmit.
		/// </summary>
		public override void Delete()
		{
			DeleteInternal();
			WeltetraWSFrameworkNGDataContext context = GetDataContext<WeltetraWSFrameworkNGDataContext>();
			context.DeleteOnSubmit(this);
		}

		/// <summary>
		/// DeletePermanent and both DeleteHistorical overloads repeat the same two steps with a
		/// different inherited routine. thTo is passed through unchanged.
		/// </summary>
		public override void DeletePermanent()
		{
			DeletePermanentInternal();
			WeltetraWSFrameworkNGDataContext context = GetDataContext<WeltetraWSFrameworkNGDataContext>();
			context.DeleteOnSubmit(this);
		}


		public override void DeleteHistorical()
		{
			DeleteHistoricalInternal();
			WeltetraWSFrameworkNGDataContext context = GetDataContext<WeltetraWSFrameworkNGDataContext>();
			context.DeleteOnSubmit(this);
		}

		public override void DeleteHistorical(DateTime thTo)
		{
			DeleteHistoricalInternal(thTo);
			WeltetraWSFrameworkNGDataContext context = GetDataContext<WeltetraWSFrameworkNGDataContext>();
			context.DeleteOnSubmit(this);
		}

		/// <summary>
		/// The update methods only call the inherited routine. Unlike insert and delete, they
		/// register nothing with the data context here.
		/// </summary>
		public override void Update()
		{
			UpdateInternal();
		}

		public override void UpdateRevision()
		{
			UpdateRevisionInternal();
		}

		public override void UpdateRevision(DateTime thWhen)
		{
			UpdateRevisionInternal(thWhen);
		}

		public override void UpdateChange()
		{
			UpdateChangeInternal();
		}

		public override void UpdateChange(DateTime thWhen)
		{
			UpdateChangeInternal(thWhen);
		}

		/// <summary>
		/// The insert methods mirror the delete ones: the inherited step comes first, then
		/// InsertOnSubmit. thFrom and thTo may be null and are forwarded as given.
		/// </summary>
		public override void Insert()
		{
			InsertInternal();
			WeltetraWSFrameworkNGDataContext context = GetDataContext<WeltetraWSFrameworkNGDataContext>();
			context.InsertOnSubmit(this);
		}

		public override void InsertHistorical()
		{
			InsertHistoricalInternal();
			WeltetraWSFrameworkNGDataContext context = GetDataContext<WeltetraWSFrameworkNGDataContext>();
			context.InsertOnSubmit(this);
		}

		public override void InsertHistorical(DateTime? thFrom)
		{
			InsertHistoricalInternal(thFrom);
			WeltetraWSFrameworkNGDataContext context = GetDataContext<WeltetraWSFrameworkNGDataContext>();
			context.InsertOnSubmit(this);
		}

		public override void InsertHistorical(DateTime? thFrom, DateTime? thTo)
		{
			InsertHistoricalInternal(thFrom, thTo);
			WeltetraWSFrameworkNGDataContext context = GetDataContext<WeltetraWSFrameworkNGDataContext>();
			context.InsertOnSubmit(this);
		}

		public override void Persist()
		{
			// base.Persist runs before the write is dispatched.
			base.Persist();
			// Unlike the other methods, this one takes the data context from the transaction
			// context rather than from GetDataContext directly.
			WeltetraWSFrameworkNGDataContext context = GetTransactionContext().GetDataContext<WeltetraWSFrameworkNGDataContext>();
			// UpdateMode picks the write. Insert, Update and Delete each call their own context
			// method, and any other value writes nothing and returns without error.
			switch (UpdateMode)
			{
				case UpdateModeEnum.Insert:
					context.InsertCTidStateSST(this);
					break;
				case UpdateModeEnum.Update:
					context.UpdateCTidStateSST(this);
					break;
				case UpdateModeEnum.Delete:
					context.DeleteCTidStateSST(this);
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Both as-casts give null instead of throwing. A pattern of another type reaches
		/// SelectInternal as null, and a returned list that does not also implement
		/// IList&lt;TResult&gt; comes back as null.
		/// </summary>
		public override IList<TResult> Select<TResult>(TResult pattern)
		{
			return SelectInternal(pattern as CTidStateSST) as IList<TResult>;
		}

		/// <summary>
		/// The choice rests on the inherited SCUDOperation, not on the pattern. Every permitted
		/// operation runs the same context select, so SP_S_ByFK and SP_EntityId both end in
		/// callSgCTidStateSSST(pattern).
		/// </summary>
		public IList<CTidStateSST> SelectInternal(CTidStateSST pattern)
		{
			WeltetraWSFrameworkNGDataContext context = GetDataContext<WeltetraWSFrameworkNGDataContext>();
			switch (SCUDOperation)
			{
				case CUDOperationsEnum.SP_S_ById:
					return context.callSgCTidStateSSST(pattern);
				case CUDOperationsEnum.SP_S_ByFK:
					return context.callSgCTidStateSSST(pattern);
				// SelectByPattern: the operation HistoricalDataEntity.SelectByPatternInternal (Select) sets.
				case CUDOperationsEnum.SelectByPattern:
				case CUDOperationsEnum.SP_S_ByPattern:
					return context.callSgCTidStateSSST(pattern);
				case CUDOperationsEnum.SP_EntityId:
					return context.callSgCTidStateSSST(pattern);
				case CUDOperationsEnum.SP_JT_AppLayerSelect:
					return context.callSgCTidStateSSST(pattern);
				case CUDOperationsEnum.SP_InfrastructureSelect:
					return context.callSgCTidStateSSST(pattern);
				// Any operation not listed above throws InvalidOperationException, with the
				// operation and this type named in the message.
				default:
					throw new InvalidOperationException("Operation " + SCUDOperation + " is forbidden on CTidStateSST");
			}
		}

	#endregion implementation CTidStateSST methods

	}
}
