#pragma warning disable 1591
#pragma warning disable 109
#pragma warning disable 114

using System;
using System.Collections;
using System.Collections.Generic;

using Weltetra.WSFramework.Entity;
using Weltetra.WSFramework.Interface.Entity;
using Weltetra.WSFramework.Interface;
using Weltetra.WSFramework.Exceptions;
using Weltetra.WSFramework;
using Weltetra.WSFramework.Attributes;
using Weltetra.Component.Interfaces;
using Components.Weltetra.WSFramework.NG.DataInterfaces.SST;
using Weltetra.WSFramework.DataInterfaces.StandardObjectTypes;
using ICommonEntityPropertyInterface = Weltetra.WSFramework.Interface.Entity.ICommonEntityPropertyInterface;
using Components.Weltetra.WSFramework.NG.DataInterfaces.StandardObjectTypes;

namespace Components.Weltetra.WSFramework.NG.DataClasses {

/// <summary>
/// ICMessageSeverityEntity class that implements SST CMessageSeveritySST
///  Message severity in the meaning of system summary table
/// </summary>
 [global::Weltetra.Component.Interfaces.ComponentAttribute]
[global::Weltetra.WSFramework.Attributes.PrimaryBusinessInterfaceAttribute(typeof(ICMessageSeverity))]
    public class CMessageSeveritySST : HistoricalDataEntity, IWSEnumCacheEntity
, ICommonDataEntityBase, ICommonEntity, ICommonEntityPropertyInterface.IInstancePath, ICommonEntityPropertyInterface.ITid, ICommonEntityPropertyInterface.ISvCallid, IMetaClass, ICommonDataEntitySelectOperation, ICommonEntityBaseOperation, ICommonEntityOperation, IPrimaryKey, IVersion, ICMessageSeverity, ICMessageSeverityEntity, ICMessageSeverityPropertyInterface.INlTidStateId, ICMessageSeverityPropertyInterface.ICMessageSeverityHelper, ICMessageSeverityPropertyInterface.ICMessageSeverityEntityHelper, ICMessageSeverityPropertyInterface.INjTidStateSid, IDBNGHistoricalTable, IDBNGHistoricalTablePropertyInterface.IUid, IDBNGHistoricalTablePropertyInterface.IVersion, IDBNGHistoricalTablePropertyInterface.IDeleteFlag, IDBNGHistoricalTableEntity, IDBNGHistoricalTablePropertyInterface.IDBNGHistoricalTableHelper, IDBNGHistoricalTablePropertyInterface.IDBNGHistoricalTableEntityHelper, IDBFWHistoricalTableBusinessTimes, IDBFWHistoricalTableBusinessTimesEntity, IDBFWHistoricalTableBusinessTimesPropertyInterface.IThFrom, IDBFWHistoricalTableBusinessTimesPropertyInterface.IThTo, IDBFWHistoricalTableBusinessTimesPropertyInterface.IDBFWHistoricalTableBusinessTimesHelper, IDBFWHistoricalTableBusinessTimesPropertyInterface.IDBFWHistoricalTableBusinessTimesEntityHelper, IDBFWHistoricalTableIDS, IDBFWHistoricalTableIDSPropertyInterface.IId, IDBFWHistoricalTableIDSPropertyInterface.ISid, IDBFWHistoricalTableIDSEntity, IDBFWHistoricalTableIDSPropertyInterface.IDBFWHistoricalTableIDSHelper, IDBFWHistoricalTableIDSPropertyInterface.IDBFWHistoricalTableIDSEntityHelper, IDBFWHistoricalTableIID, IDBFWHistoricalTableIIDPropertyInterface.IIid, IDBFWHistoricalTableIIDEntity, IDBFWHistoricalTableIIDPropertyInterface.IDBFWHistoricalTableIIDHelper, IDBFWHistoricalTableIIDPropertyInterface.IDBFWHistoricalTableIIDEntityHelper, IDBNGHistoricalTableTechnical, IDBNGHistoricalTableTechnicalPropertyInterface.ISnum, IDBNGHistoricalTableTechnicalPropertyInterface.ISpos, IDBNGHistoricalTableTechnicalPropertyInterface.ITwEnd, IDBNGHistoricalTableTechnicalPropertyInterface.IThBegin, IDBNGHistoricalTableTechnicalPropertyInterface.IThFromLast, IDBNGHistoricalTableTechnicalPropertyInterface.IThEnd, IDBNGHistoricalTableTechnicalEntity, IDBNGHistoricalTableTechnicalPropertyInterface.IDBNGHistoricalTableTechnicalHelper, IDBNGHistoricalTableTechnicalPropertyInterface.IDBNGHistoricalTableTechnicalEntityHelper, IDBFWHistoricalTableTechnicalTW, IDBFWHistoricalTableTechnicalTWPropertyInterface.ITwFrom, IDBFWHistoricalTableTechnicalTWPropertyInterface.ITwTo, IDBFWHistoricalTableTechnicalTWEntity, IDBFWHistoricalTableTechnicalTWPropertyInterface.IDBFWHistoricalTableTechnicalTWHelper, IDBFWHistoricalTableTechnicalTWPropertyInterface.IDBFWHistoricalTableTechnicalTWEntityHelper, IDBFWHistoricalTableTechnical, IDBFWHistoricalTableTechnicalPropertyInterface.IValid, IDBFWHistoricalTableTechnicalPropertyInterface.IPosition, IDBFWHistoricalTableTechnicalEntity, IDBFWHistoricalTableTechnicalPropertyInterface.IDBFWHistoricalTableTechnicalHelper, IDBFWHistoricalTableTechnicalPropertyInterface.IDBFWHistoricalTableTechnicalEntityHelper, IDBNGTableTechnical, IDBNGTableTechnicalPropertyInterface.ITwCreate, IDBNGTableTechnicalPropertyInterface.ITwLastModify, IDBNGTableTechnicalEntity, IDBNGTableTechnicalPropertyInterface.IDBNGTableTechnicalHelper, IDBNGTableTechnicalPropertyInterface.IDBNGTableTechnicalEntityHelper, IDBFWTableTechnical, IDBFWTableTechnicalPropertyInterface.ITid, IDBFWTableTechnicalPropertyInterface.ITwrite, IDBFWTableTechnicalEntity, IDBFWTableTechnicalPropertyInterface.IDBFWTableTechnicalHelper, IDBFWTableTechnicalPropertyInterface.IDBFWTableTechnicalEntityHelper, IDBNGEnum, IDBNGEnumEntity, IDBNGEnumPropertyInterface.IImplAlias, IDBNGEnumPropertyInterface.ISvExternalCode, IDBNGEnumPropertyInterface.IDBNGEnumHelper, IDBNGEnumPropertyInterface.IDBNGEnumEntityHelper, IDBFWEnum, IDBFWEnumEntity, IDBNGEnumAppLayer, IDBNGEnumAppLayerEntity, IDBNGEnumAppLayerPropertyInterface.ISvRequestId, IDBNGEnumAppLayerPropertyInterface.INlSelectMode, IDBNGEnumAppLayerPropertyInterface.IDtHistorical, IMetaInterface, IDBNGEnumAppLayerPropertyInterface.IDBNGEnumAppLayerHelper, IDBNGEnumAppLayerPropertyInterface.IDBNGEnumAppLayerEntityHelper
{
#region Generated properties

        private string _SvRequestId;
        private int? _NlSelectMode;
        private DateTime? _DtHistorical;
        private string _ImplAlias;
        private string _SvExternalCode;


        /// <summary>
        /// Returns the saved instanceOld object - only for internal use in entity inplementation layer
        /// </summary>
        public new CMessageSeveritySST GetInstanceOld() {
          // The cast throws InvalidCastException if the stored old instance is of another entity
          // type; it returns null when nothing was saved.
          return (CMessageSeveritySST)_instanceOld;
        }

        public override string GetVersionPrefix() {
          // The prefix is the class name as a literal, so renaming the class does not change it.
          return "CMessageSeveritySST";
        }

  


            
        public bool SvRequestIdSpecified { get; set; }
        /// <summary>
        /// Gets a value indicating whether the property SvRequestId is empty - {get {return !Specified || Value == null;}}
        /// </summary>
        public bool SvRequestIdEmpty { get { return !SvRequestIdSpecified || SvRequestId == null; } }
        /// <summary>
        /// Gets or sets a value of the property SvRequestId - Message definition in message_definition_ngs application for this severity
        /// </summary>
        public string SvRequestId {
        get {
                  // Reading a property that was never assigned throws rather than returning null.
                  // Check SvRequestIdSpecified or SvRequestIdEmpty first.
                  if(SvRequestIdSpecified == false) {
                  throw new InvalidOperationException("Property SvRequestId not specified");
                  }
                    return _SvRequestId;
                  }
        set {
          // Any assignment, null included, marks the property specified. So null counts as a set
          // value, though Empty still reports true.
          _SvRequestId = value;
          SvRequestIdSpecified = true;
          }}
        public bool NlSelectModeSpecified { get; set; }
        /// <summary>
        /// Gets a value indicating whether the property NlSelectMode is empty - {get {return !NlSelectMode.HasValue;}}
        /// </summary>
        public bool NlSelectModeEmpty { get { return NlSelectModeSpecified ? (NlSelectMode == null) : true; } }
        /// <summary>
        /// Gets or sets a value of the property NlSelectMode - Select mode - time present0, historical1, both2
        /// </summary>
        public int? NlSelectMode {
        get {
                  // The same rule applies to the other fields: the getter throws until a value has
                  // been assigned.
                  if(NlSelectModeSpecified == false) {
                  throw new InvalidOperationException("Property NlSelectMode not specified");
                  }
                    return _NlSelectMode;
                  }
        set {
          // Assigning null still sets Specified to true; only the Specified flag tells "set to
          // null" apart from "never set".
          _NlSelectMode = value;
          NlSelectModeSpecified = true;
          }}
        public bool DtHistoricalSpecified { get; set; }
        /// <summary>
        /// Gets a value indicating whether the property DtHistorical is empty - {get {return !DtHistorical.HasValue;}}
        /// </summary>
        public bool DtHistoricalEmpty { get { return DtHistoricalSpecified ? (DtHistorical == null) : true; } }
        /// <summary>
        /// Gets or sets a value of the property DtHistorical - Recon date - not null, create time/cdate for timepresent, select DT
        /// </summary>
        public DateTime? DtHistorical {
        get {
                  // The getter throws when unspecified, and NlSelectModeEmpty and
                  // DtHistoricalEmpty test Specified before reading, so they never throw.
                  if(DtHistoricalSpecified == false) {
                  throw new InvalidOperationException("Property DtHistorical not specified");
                  }
                    return _DtHistorical;
                  }
        set {
          _DtHistorical = value;
          DtHistoricalSpecified = true;
          }}
        // The Specified flags have public setters. Clearing one makes the getter throw again, and
        // the stored value stays.
        public bool ImplAliasSpecified { get; set; }
        /// <summary>
        /// Gets a value indicating whether the property ImplAlias is empty - {get {return !Specified || Value == null;}}
        /// </summary>
        public bool ImplAliasEmpty { get { return !ImplAliasSpecified || ImplAlias == null; } }
        /// <summary>
        /// Gets or sets a value of the property ImplAlias - Alias that is implemented by ws_enum_cache_ds.svalue
        /// </summary>
        public string ImplAlias {
        get {
                  if(ImplAliasSpecified == false) {
                  throw new InvalidOperationException("Property ImplAlias not specified");
                  }
                    return _ImplAlias;
                  }
        set {
          _ImplAlias = value;
          ImplAliasSpecified = true;
          }}
        public bool SvExternalCodeSpecified { get; set; }
        /// <summary>
        /// Gets a value indicating whether the property SvExternalCode is empty - {get {return !Specified || Value == null;}}
        /// </summary>
        public bool SvExternalCodeEmpty { get { return !SvExternalCodeSpecified || SvExternalCode == null; } }
        /// <summary>
        /// Gets or sets a value of the property SvExternalCode - The external code (EC) of the element
        /// </summary>
        public string SvExternalCode {
        get {
                  if(SvExternalCodeSpecified == false) {
                  throw new InvalidOperationException("Property SvExternalCode not specified");
                  }
                    return _SvExternalCode;
                  }
        set {
          _SvExternalCode = value;
          SvExternalCodeSpecified = true;
          }}
        // NlTidStateId has no field of its own and reads and writes Id. Setting either one changes
        // both, along with IdSpecified.
        public int? NlTidStateId { get { return Id; } set { Id=value; } }
        // The Specified flag is shared with Id in the same way, so clearing one clears the other.
        public bool NlTidStateIdSpecified { get { return IdSpecified; } set { IdSpecified = value; } }
        /// <summary>
        /// Gets a value indicating whether the property NlTidStateId is empty - {get {return !IdSpecified || Value == null;}}
        /// </summary>
        public bool NlTidStateIdEmpty { get { return IdEmpty; } }
        // NjTidStateSid likewise reads and writes Sid. Note the long type, against the int of the
        // Id alias.
        public long? NjTidStateSid { get { return Sid; } set { Sid=value; } }
        public bool NjTidStateSidSpecified { get { return SidSpecified; } set { SidSpecified = value; } }
        /// <summary>
        /// Gets a value indicating whether the property NjTidStateSid is empty - {get {return !SidSpecified || Value == null;}}
        /// </summary>
        public bool NjTidStateSidEmpty { get { return SidEmpty; } }

#endregion



/// <summary>
/// Method SelectByEntityId - Returns an entity with the Ep as specified by the value of this entity
/// </summary>
public new CMessageSeveritySST SelectByEntityId() {
                // Only the generic type argument is added here; the lookup itself is done by the
                // base class.
                return SelectByEntityIdInternal<CMessageSeveritySST>();
}


/// <summary>
/// Method SelectById - Returns a ICMessageSeverity with the Id as specified and PATH=@path
/// </summary>
public static new CMessageSeveritySST SelectById(int id) {
                        // The overloads below differ only in which of time, lockMode and
                        // selectMode they pass on. The ones taking a SelectHistoricalModeEnum
                        // return a list, since several versions of one id can match.
                        return SelectByIdInternal<CMessageSeveritySST>(id);
                        }

/// <summary>
/// Method SelectById - Returns a ICMessageSeverity with the Id as specified and PATH=@path
/// </summary>
public static new CMessageSeveritySST SelectById(int id, SelectLockModeEnum lockMode) {
                        return SelectByIdInternal<CMessageSeveritySST>(id, lockMode);
                        }


/// <summary>
/// Method SelectByFk - Returns a IList of ICMessageSeverity with the Fk as specified and PATH
/// </summary>
public static new IList<CMessageSeveritySST> SelectByFk<IFk>(int fkId)
 {
                        // IFk selects the related key on which fkId is matched; no constraint on
                        // IFk is enforced here.
                        return SelectByFkInternal<IFk, CMessageSeveritySST>(fkId);
                        }

/// <summary>
/// Method SelectByFk - Returns a IList of ICMessageSeverity with the Fk as specified and PATH
/// </summary>
public static new IList<CMessageSeveritySST> SelectByFk<IFk>(int fkId, SelectLockModeEnum lockMode)
 {
                        return SelectByFkInternal<IFk, CMessageSeveritySST>(fkId, lockMode);
                        }


/// <summary>
/// Hydamosis method - ICMessageSeverity with non-empty attributes are treated as a pattern (a search criterion) and
/// is used to search a IList of entities of ICMessageSeverity that match the criterion
/// </summary>
public new IList<CMessageSeveritySST> SelectByPattern() {
                        // The entity itself is the pattern, and only properties whose Empty is
                        // false act as criteria. An entity with nothing specified therefore gives
                        // no filter.
                        return SelectByPatternInternal<CMessageSeveritySST>(this);
                        }

/// <summary>
/// Hydamosis method - ICMessageSeverity with non-empty attributes are treated as a pattern (a search criterion) and
/// is used to search a IList of entities of ICMessageSeverity that match the criterion
/// </summary>
public new IList<CMessageSeveritySST> SelectByPattern(SelectLockModeEnum lockMode) {
                        return SelectByPatternInternal<CMessageSeveritySST>(this, lockMode);
                        }

/// <summary>
/// Method SelectById - Returns a ICMessageSeverity with the Id as specified and PATH=@path
/// </summary>
public static new CMessageSeveritySST SelectById(int id, DateTime time) {
                        return SelectByIdInternal<CMessageSeveritySST>(id, time);
                        }

/// <summary>
/// Method SelectById - Returns a ICMessageSeverity with the Id as specified and PATH=@path
/// </summary>
public static new IList<CMessageSeveritySST> SelectById(int id, SelectHistoricalModeEnum selectMode) {
                        return SelectByIdInternal<CMessageSeveritySST>(id, selectMode);
                        }

/// <summary>
/// Method SelectById - Returns a ICMessageSeverity with the Id as specified and PATH=@path
/// </summary>
public static new IList<CMessageSeveritySST> SelectById(int id, DateTime time, SelectHistoricalModeEnum selectMode) {
                        return SelectByIdInternal<CMessageSeveritySST>(id, time, selectMode);
                        }

/// <summary>
/// Method SelectById - Returns a ICMessageSeverity with the Id as specified and PATH=@path
/// </summary>
public static new IList<CMessageSeveritySST> SelectById(int id, SelectLockModeEnum lockMode, SelectHistoricalModeEnum selectMode) {
                        return SelectByIdInternal<CMessageSeveritySST>(id, lockMode, selectMode);
                        }

/// <summary>
/// Method SelectById - Returns a ICMessageSeverity with the Id as specified and PATH=@path
/// </summary>
public static new IList<CMessageSeveritySST> SelectById(int id, DateTime time, SelectLockModeEnum lockMode, SelectHistoricalModeEnum selectMode) {
                        return SelectByIdInternal<CMessageSeveritySST>(id, time, lockMode, selectMode);
                        }

/// <summary>
/// Method SelectById - Returns a ICMessageSeverity with the Id as specified and PATH=@path
/// </summary>
public static new CMessageSeveritySST SelectById(int id, DateTime time, SelectLockModeEnum lockMode) {
                        return SelectByIdInternal<CMessageSeveritySST>(id, time, lockMode);
                        }

/// <summary>
/// Method SelectByFk - Returns a IList of ICMessageSeverity with the Fk as specified and PATH
/// </summary>
public static new IList<CMessageSeveritySST> SelectByFk<IFk>(int fkId, DateTime time)
 {
                        return SelectByFkInternal<IFk, CMessageSeveritySST>(fkId, time);
                        }

/// <summary>
/// Method SelectByFk - Returns a IList of ICMessageSeverity with the Fk as specified and PATH
/// </summary>
public static new IList<CMessageSeveritySST> SelectByFk<IFk>(int fkId, SelectHistoricalModeEnum selectMode)
 {
                        return SelectByFkInternal<IFk, CMessageSeveritySST>(fkId, selectMode);
                        }

/// <summary>
/// Method SelectByFk - Returns a IList of ICMessageSeverity with the Fk as specified and PATH
/// </summary>
public static new IList<CMessageSeveritySST> SelectByFk<IFk>(int fkId, DateTime time, SelectHistoricalModeEnum selectMode)
 {
                        return SelectByFkInternal<IFk, CMessageSeveritySST>(fkId, time, selectMode);
                        }

/// <summary>
/// Method SelectByFk - Returns a IList of ICMessageSeverity with the Fk as specified and PATH
/// </summary>
public static new IList<CMessageSeveritySST> SelectByFk<IFk>(int fkId, SelectLockModeEnum lockMode, SelectHistoricalModeEnum selectMode)
 {
                        return SelectByFkInternal<IFk, CMessageSeveritySST>(fkId, lockMode, selectMode);
                        }

/// <summary>
/// Method SelectByFk - Returns a IList of ICMessageSeverity with the Fk as specified and PATH
/// </summary>
public static new IList<CMessageSeveritySST> SelectByFk<IFk>(int fkId, DateTime time, SelectLockModeEnum lockMode, SelectHistoricalModeEnum selectMode)
 {
                        return SelectByFkInternal<IFk, CMessageSeveritySST>(fkId, time, lockMode, selectMode);
                        }

/// <summary>
/// Method SelectByFk - Returns a IList of ICMessageSeverity with the Fk as specified and PATH
/// </summary>
public static new IList<CMessageSeveritySST> SelectByFk<IFk>(int fkId, DateTime time, SelectLockModeEnum lockMode)
 {
                        return SelectByFkInternal<IFk, CMessageSeveritySST>(fkId, time, lockMode);
                        }

/// <summary>
/// Hydamosis method - ICMessageSeverity with non-empty attributes are treated as a pattern (a search criterion) and
/// is used to search a IList of entities of ICMessageSeverity that match the criterion
/// </summary>
public new IList<CMessageSeveritySST> SelectByPattern(DateTime time) {
                        return SelectByPatternInternal<CMessageSeveritySST>(this, time);
                        }

/// <summary>
/// Hydamosis method - ICMessageSeverity with non-empty attributes are treated as a pattern (a search criterion) and
/// is used to search a IList of entities of ICMessageSeverity that match the criterion
/// </summary>
public new IList<CMessageSeveritySST> SelectByPattern(SelectHistoricalModeEnum selectMode) {
                        return SelectByPatternInternal<CMessageSeveritySST>(this, selectMode);
                        }

/// <summary>
/// Hydamosis method - ICMessageSeverity with non-empty attributes are treated as a pattern (a search criterion) and
/// is used to search a IList of entities of ICMessageSeverity that match the criterion
/// </summary>
public new IList<CMessageSeveritySST> SelectByPattern(DateTime time, SelectHistoricalModeEnum selectMode) {
                        return SelectByPatternInternal<CMessageSeveritySST>(this, time, selectMode);
                        }

/// <summary>
/// Hydamosis method - ICMessageSeverity with non-empty attributes are treated as a pattern (a search criterion) and
/// is used to search a IList of entities of ICMessageSeverity that match the criterion
/// </summary>
public new IList<CMessageSeveritySST> SelectByPattern(SelectLockModeEnum lockMode, SelectHistoricalModeEnum selectMode) {
                        return SelectByPatternInternal<CMessageSeveritySST>(this, lockMode, selectMode);
                        }

/// <summary>
/// Hydamosis method - this&lt;CMessageSeveritySST&gt; with non-empty attributes is used to prefetch all items that match the criterion
/// </summary>
public override IEnumerable Select() {
			// Select reads without locks and across both present and historical rows, so it can
			// return several rows per id, one for each historical version.
			return SelectByPattern(SelectLockModeEnum.NoLock, SelectHistoricalModeEnum.BusinessAll);
}



/// <summary>
/// Hydamosis method - ICMessageSeverity with non-empty attributes are treated as a pattern (a search criterion) and
/// is used to search a IList of entities of ICMessageSeverity that match the criterion
/// </summary>
public new IList<CMessageSeveritySST> SelectByPattern(DateTime time, SelectLockModeEnum lockMode, SelectHistoricalModeEnum selectMode) {
                        return SelectByPatternInternal<CMessageSeveritySST>(this, time, lockMode, selectMode);
                        }

/// <summary>
/// Hydamosis method - ICMessageSeverity with non-empty attributes are treated as a pattern (a search criterion) and
/// is used to search a IList of entities of ICMessageSeverity that match the criterion
/// </summary>
public new IList<CMessageSeveritySST> SelectByPattern(DateTime time, SelectLockModeEnum lockMode) {
                        return SelectByPatternInternal<CMessageSeveritySST>(this, time, lockMode);
                        }

#region Override methods

        public override void Delete() {

                    // The base bookkeeping runs before the entity is queued. If DeleteInternal
                    // throws, nothing is queued.
                    DeleteInternal();
                    WeltetraWSFrameworkNGDataContext dataContext = GetDataContext<WeltetraWSFrameworkNGDataContext>();

                    // This only queues the delete; nothing reaches the database until the context
                    // submits its changes.
                    dataContext.DeleteOnSubmit(this);


                }

        public override void DeletePermanent() {

                    // Same order as Delete: the base permanent-delete step first, then the same
                    // DeleteOnSubmit queue. Which of the delete variants was used shows only in
                    // the state the Internal call leaves on the entity.
                    DeletePermanentInternal();
                    WeltetraWSFrameworkNGDataContext dataContext = GetDataContext<WeltetraWSFrameworkNGDataContext>();

                    dataContext.DeleteOnSubmit(this);


                }

        public override void DeleteHistorical() {

                    // Same order as Delete, through the history-preserving delete step. The queued
                    // operation is still a plain DeleteOnSubmit.
                    DeleteHistoricalInternal();
                    WeltetraWSFrameworkNGDataContext dataContext = GetDataContext<WeltetraWSFrameworkNGDataContext>();

                    dataContext.DeleteOnSubmit(this);


                }

        public override void DeleteHistorical(DateTime thTo) {

                    // thTo is passed unchanged to the base step and is not checked here.
                    DeleteHistoricalInternal(thTo);
                    WeltetraWSFrameworkNGDataContext dataContext = GetDataContext<WeltetraWSFrameworkNGDataContext>();

                    dataContext.DeleteOnSubmit(this);


                }


        public override void Update() {

                    // Updates are not queued on the data context here, unlike Insert and Delete.
                    // Any queueing is left entirely to UpdateInternal and the later Persist.
                    UpdateInternal();
                        
                }

        public override void UpdateRevision() {

                    // Same as Update: only the base revision step runs, and nothing is queued
                    // here.
                    UpdateRevisionInternal();
                        
                }


        public override void UpdateRevision(DateTime thWhen) {

                    // thWhen goes straight to the base step and is not checked here.
                    UpdateRevisionInternal(thWhen);
                        
                }



                


        public override void UpdateChange() {

                    // Only the base change step runs, and no context call is made here.
                    UpdateChangeInternal();
                }


        public override void UpdateChange(DateTime thWhen) {

                    // thWhen is passed unchanged, with no range or null check.
                    UpdateChangeInternal(thWhen);
                }


        public override void Insert() {

                    // The base insert step runs before queueing, so any values it sets are present
                    // when the row is queued.
                    InsertInternal();

                    WeltetraWSFrameworkNGDataContext dataContext = GetDataContext<WeltetraWSFrameworkNGDataContext>();
                    dataContext.InsertOnSubmit(this);
                }

        public override void InsertHistorical() {

                    // Same order as Insert: the base historical-insert step first, then
                    // InsertOnSubmit.
                    InsertHistoricalInternal();

                    WeltetraWSFrameworkNGDataContext dataContext = GetDataContext<WeltetraWSFrameworkNGDataContext>();
                    dataContext.InsertOnSubmit(this);
                }

        public override void InsertHistorical(DateTime? thFrom) {

                    // A null thFrom is passed on unchanged; how null is handled is left to the
                    // base step.
                    InsertHistoricalInternal(thFrom);

                    WeltetraWSFrameworkNGDataContext dataContext = GetDataContext<WeltetraWSFrameworkNGDataContext>();
                    dataContext.InsertOnSubmit(this);
                }

        public override void InsertHistorical(DateTime? thFrom, DateTime? thTo) {

                    // Neither bound is checked here, and thFrom is not compared with thTo. Both
                    // may be null.
                    InsertHistoricalInternal(thFrom, thTo);

                    WeltetraWSFrameworkNGDataContext dataContext = GetDataContext<WeltetraWSFrameworkNGDataContext>();
                    dataContext.InsertOnSubmit(this);
                }

		        public override void Persist() {

		            // base.Persist runs first, so any work the base class does for this entity,
		            // including anything that sets UpdateMode, is finished before the mode is read
		            // below.
		            base.Persist();


		            // The context comes from the transaction, not from GetDataContext as in the
		            // Insert and Delete paths, so the stored procedure runs inside the transaction
		            // that drives persistence.
		            WeltetraWSFrameworkNGDataContext dataContext = GetTransactionContext().GetDataContext<WeltetraWSFrameworkNGDataContext>();

		            // Only Insert, Update and Delete reach the database here; any other UpdateMode
		            // passes through silently and nothing is written for this entity.
		            switch (UpdateMode) {

		                case UpdateModeEnum.Insert:
		                    dataContext.InsertCMessageSeveritySST(this);
		                    break;
		                case UpdateModeEnum.Update:
		                    dataContext.UpdateCMessageSeveritySST(this);
		                    break;
		                case UpdateModeEnum.Delete:
		                    dataContext.DeleteCMessageSeveritySST(this);
		                    break;

		                default:
		                    break;
		            }

		        }


        /// <summary>
        /// Select - Returns IList of entities that match the given pattern
        /// </summary>
		public override IList<TResult> Select<TResult>(TResult pattern) {
			// If pattern is not a CMessageSeveritySST, the "as" cast passes null to
			// SelectInternal. If TResult is not CMessageSeveritySST, the list cast yields null
			// instead of throwing.
			return SelectInternal(pattern as CMessageSeveritySST) as IList<TResult>;
		}

#endregion



   #region Override methods

        public
        IList<CMessageSeveritySST> SelectInternal(CMessageSeveritySST pattern)
{
                WeltetraWSFrameworkNGDataContext dataContext = GetDataContext<WeltetraWSFrameworkNGDataContext>();
                // All allowed pattern-search operations call the same procedure with the same
                // pattern, so the operation kind does not change the query sent from here. Every
                // other SCUDOperation value throws, naming the operation in the message.
                switch (SCUDOperation)
                {
                         case CUDOperationsEnum.SelectByPattern:
                         case CUDOperationsEnum.PatternSearchAllSCD2:
                       // The procedure receives the pattern argument, not this entity. The
                       // operation switched on comes from this entity's SCUDOperation.
                       return dataContext.callSgCMessageSeveritySSST(pattern);
                         case CUDOperationsEnum.PatternSearchAllSCD2_I:
                       return dataContext.callSgCMessageSeveritySSST(pattern);
                         case CUDOperationsEnum.PatternSearchAllTIMESSCD2:
                       return dataContext.callSgCMessageSeveritySSST(pattern);
                         case CUDOperationsEnum.PatternSearchAllTIMESSCD2_I:
                       return dataContext.callSgCMessageSeveritySSST(pattern);
                         case CUDOperationsEnum.PatternSearchTTWSCD2:
                       return dataContext.callSgCMessageSeveritySSST(pattern);
                         case CUDOperationsEnum.PatternSearchTTWSCD2_I:
                       return dataContext.callSgCMessageSeveritySSST(pattern);
                        default: throw new InvalidOperationException("Operation " + SCUDOperation + " is forbidden on CMessageSeveritySST");
                }
}






        #endregion


}
}



#pragma warning restore 1591
