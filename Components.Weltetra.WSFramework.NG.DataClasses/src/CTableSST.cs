/*
 * Gives one database record, of the kind the CTableSST type names, typed read, insert, update and
 * delete operations. It does this by forwarding to the generic *Internal helpers of the
 * HistoricalDataEntity base, with CTableSST as the type argument. Each of the eleven value fields
 * has three parts: a Specified flag, an Empty test and a property that throws if read before it is
 * set. NlTableId and NjTableSid are aliases over the inherited Id and Sid. Insert and delete first
 * run the base internal step and then queue the entity in the data context. Persist dispatches on
 * UpdateMode, and SelectInternal only runs its stored-procedure call for the SCUDOperation values
 * it lists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Weltetra.Component.Interfaces;
using Weltetra.WSFramework;
using Weltetra.WSFramework.Attributes;
using Weltetra.WSFramework.Entity;
using Weltetra.WSFramework.Interface;
using Weltetra.WSFramework.Interface.Entity;
using Components.Weltetra.WSFramework.NG.DataInterfaces.SST;

namespace Components.Weltetra.WSFramework.NG.DataClasses
{
	/// <summary>
	/// Id, Sid, UpdateMode, SCUDOperation, _instanceOld and every *Internal method used below are
	/// not declared in this class. They are inherited, so their behaviour lives in the base class
	/// rather than here.
	/// </summary>
	[ Component ]
	[ PrimaryBusinessInterface( typeof( ICTable ) ) ]
	 public class CTableSST: HistoricalDataEntity, ICTable, global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes.IDBNGHistoricalTable, global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes.IDBFWHistoricalTableBusinessTimes, global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes.IDBFWHistoricalTableIDS, global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes.IDBFWHistoricalTableIID, global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes.IDBNGHistoricalTableTechnical, global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes.IDBFWHistoricalTableTechnicalTW, global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes.IDBFWHistoricalTableTechnical, global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes.IDBNGTableTechnical, global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes.IDBFWTableTechnical, global::Components.Weltetra.WSFramework.NG.DataInterfaces.StandardObjectTypes.IDBNGEnum, global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes.IDBFWEnum, global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes.IDBNGEnumAppLayer, IWSEnumCacheEntity
	{
		
		/// <summary>
		/// Backing stores for the properties below. Each is read through a getter that throws until
		/// the paired Specified flag is true, so a field that was never assigned cannot be mistaken
		/// for one assigned null.
		/// </summary>
		private string _SvRequestId;
		private System.Nullable<Int32> _NlSelectMode;
		private System.Nullable<DateTime> _DtHistorical;
		private string _ImplAlias;
		private string _SvSchema;
		private string _SvName;
		private string _UvPackageName;
		private string _UvFullPackageName;
		private string _UvLogicalName;
		private System.Nullable<Boolean> _LvEnum;
		private string _SvExternalCode;
		
		/// <summary>
		/// Casts the inherited _instanceOld to this type. A null value returns null, and an object
		/// of another type throws InvalidCastException.
		/// </summary>
		public CTableSST GetInstanceOld() 
		{ 
			return ( CTableSST ) _instanceOld; 
		}

		/// <summary>
		/// Returns the class name as a fixed string, so the prefix does not change with the
		/// instance's state.
		/// </summary>
		public override string GetVersionPrefix()
		{
			return @"CTableSST";
		}



		/// <summary>
		/// Set to true by the SvRequestId setter. Assigning it directly to false marks the value as
		/// unspecified again without clearing the stored string. Assigning it true directly exposes
		/// whatever the field holds, initially null.
		/// </summary>
		public bool SvRequestIdSpecified { get; set; }
		/// <summary>
		/// Safe to query at any time. The || short-circuits, so the throwing SvRequestId getter
		/// only runs once Specified is true. Not set gives true, set to null gives true, and set to
		/// "x" gives false.
		/// </summary>
		public bool SvRequestIdEmpty
		{
			get
			{
				return !SvRequestIdSpecified || SvRequestId == null;
			}
		}
		public string SvRequestId
		{
			get
			{
				// The throw separates "never assigned" from "assigned null". Callers that only
				// need a presence test should use SvRequestIdEmpty instead.
				if ( !SvRequestIdSpecified )
				{
					throw new InvalidOperationException( "Property SvRequestId not specified" );
				}
				return _SvRequestId;
			}
			set
			{
				
				// A null assignment is stored and still counts as specified. Assigning null
				// therefore leaves Specified true and Empty true, and the getter then returns null
				// instead of throwing.
				_SvRequestId = value;
				SvRequestIdSpecified = true;
				
			}
		}


		

		public bool NlSelectModeSpecified { get; set; }
		public bool NlSelectModeEmpty
		{
			get
			{
				// Same rule as the string Empty tests, written as a ternary for a nullable int.
				// HasValue is only read when Specified is true, so the getter cannot throw here.
				return NlSelectModeSpecified ? !NlSelectMode.HasValue : true ;
			}
		}
		public System.Nullable<Int32> NlSelectMode
		{
			get
			{
				if ( !NlSelectModeSpecified )
				{
					throw new InvalidOperationException( "Property NlSelectMode not specified" );
				}
				return _NlSelectMode;
			}
			set
			{
				
				_NlSelectMode = value;
				NlSelectModeSpecified = true;
				
			}
		}


		

		/// <summary>
		/// DtHistorical follows the same specified/empty/throwing-getter pattern as NlSelectMode,
		/// applied to a nullable DateTime.
		/// </summary>
		public bool DtHistoricalSpecified { get; set; }
		public bool DtHistoricalEmpty
		{
			get
			{
				return DtHistoricalSpecified ? !DtHistorical.HasValue : true ;
			}
		}
		public System.Nullable<DateTime> DtHistorical
		{
			get
			{
				if ( !DtHistoricalSpecified )
				{
					throw new InvalidOperationException( "Property DtHistorical not specified" );
				}
				return _DtHistorical;
			}
			set
			{
				
				_DtHistorical = value;
				DtHistoricalSpecified = true;
				
			}
		}


		

		/// <summary>
		/// ImplAlias, SvSchema, SvName, UvPackageName, UvFullPackageName, UvLogicalName and
		/// SvExternalCode each repeat the SvRequestId pattern exactly, each with its own flag.
		/// </summary>
		public bool ImplAliasSpecified { get; set; }
		public bool ImplAliasEmpty
		{
			get
			{
				return !ImplAliasSpecified || ImplAlias == null;
			}
		}
		public string ImplAlias
		{
			get
			{
				if ( !ImplAliasSpecified )
				{
					throw new InvalidOperationException( "Property ImplAlias not specified" );
				}
				return _ImplAlias;
			}
			set
			{
				
				_ImplAlias = value;
				ImplAliasSpecified = true;
				
			}
		}


		

		public bool SvSchemaSpecified { get; set; }
		public bool SvSchemaEmpty
		{
			get
			{
				return !SvSchemaSpecified || SvSchema == null;
			}
		}
		public string SvSchema
		{
			get
			{
				if ( !SvSchemaSpecified )
				{
					throw new InvalidOperationException( "Property SvSchema not specified" );
				}
				return _SvSchema;
			}
			set
			{
				
				_SvSchema = value;
				SvSchemaSpecified = true;
				
			}
		}


		

		public bool SvNameSpecified { get; set; }
		public bool SvNameEmpty
		{
			get
			{
				return !SvNameSpecified || SvName == null;
			}
		}
		public string SvName
		{
			get
			{
				if ( !SvNameSpecified )
				{
					throw new InvalidOperationException( "Property SvName not specified" );
				}
				return _SvName;
			}
			set
			{
				
				_SvName = value;
				SvNameSpecified = true;
				
			}
		}


		

		public bool UvPackageNameSpecified { get; set; }
		public bool UvPackageNameEmpty
		{
			get
			{
				return !UvPackageNameSpecified || UvPackageName == null;
			}
		}
		public string UvPackageName
		{
			get
			{
				if ( !UvPackageNameSpecified )
				{
					throw new InvalidOperationException( "Property UvPackageName not specified" );
				}
				return _UvPackageName;
			}
			set
			{
				
				_UvPackageName = value;
				UvPackageNameSpecified = true;
				
			}
		}


		

		public bool UvFullPackageNameSpecified { get; set; }
		public bool UvFullPackageNameEmpty
		{
			get
			{
				return !UvFullPackageNameSpecified || UvFullPackageName == null;
			}
		}
		public string UvFullPackageName
		{
			get
			{
				if ( !UvFullPackageNameSpecified )
				{
					throw new InvalidOperationException( "Property UvFullPackageName not specified" );
				}
				return _UvFullPackageName;
			}
			set
			{
				
				_UvFullPackageName = value;
				UvFullPackageNameSpecified = true;
				
			}
		}


		

		public bool UvLogicalNameSpecified { get; set; }
		public bool UvLogicalNameEmpty
		{
			get
			{
				return !UvLogicalNameSpecified || UvLogicalName == null;
			}
		}
		public string UvLogicalName
		{
			get
			{
				if ( !UvLogicalNameSpecified )
				{
					throw new InvalidOperationException( "Property UvLogicalName not specified" );
				}
				return _UvLogicalName;
			}
			set
			{
				
				_UvLogicalName = value;
				UvLogicalNameSpecified = true;
				
			}
		}


		

		/// <summary>
		/// For this nullable bool, Empty is true only when the value is unspecified or null. A
		/// specified false counts as a value, so LvEnum = false gives LvEnumEmpty false.
		/// </summary>
		public bool LvEnumSpecified { get; set; }
		public bool LvEnumEmpty
		{
			get
			{
				return LvEnumSpecified ? !LvEnum.HasValue : true ;
			}
		}
		public System.Nullable<Boolean> LvEnum
		{
			get
			{
				if ( !LvEnumSpecified )
				{
					throw new InvalidOperationException( "Property LvEnum not specified" );
				}
				return _LvEnum;
			}
			set
			{
				
				_LvEnum = value;
				LvEnumSpecified = true;
				
			}
		}


		

		public bool SvExternalCodeSpecified { get; set; }
		public bool SvExternalCodeEmpty
		{
			get
			{
				return !SvExternalCodeSpecified || SvExternalCode == null;
			}
		}
		public string SvExternalCode
		{
			get
			{
				if ( !SvExternalCodeSpecified )
				{
					throw new InvalidOperationException( "Property SvExternalCode not specified" );
				}
				return _SvExternalCode;
			}
			set
			{
				
				_SvExternalCode = value;
				SvExternalCodeSpecified = true;
				
			}
		}


		

		/// <summary>
		/// No backing field of its own. Reads and writes go straight to the inherited Id, so
		/// NlTableId and Id always hold the same value, and any checks live in Id rather than here.
		/// </summary>
		public System.Nullable<Int32> NlTableId
		{
			get { return Id; }
			set
			{
				
				Id = value;
				
				
			}
		}
		
		/// <summary>
		/// Forwards to IdSpecified, so setting either name changes the one shared flag.
		/// </summary>
		public bool NlTableIdSpecified
		{
			get { return IdSpecified; }
			set
			{ 
				IdSpecified = value;
				
			}
		}
		
        /// <summary>
        /// Read-only alias of IdEmpty. Emptiness of the table id is decided entirely by the
        /// inherited property.
        /// </summary>
        public bool NlTableIdEmpty
        {
            get { return IdEmpty; }
        }
		

		

		/// <summary>
		/// Same aliasing as NlTableId, but over the inherited 64-bit Sid.
		/// </summary>
		public System.Nullable<Int64> NjTableSid
		{
			get { return Sid; }
			set
			{
				
				Sid = value;
				
				
			}
		}
		
		public bool NjTableSidSpecified
		{
			get { return SidSpecified; }
			set
			{ 
				SidSpecified = value;
				
			}
		}
		
        public bool NjTableSidEmpty
        {
            get { return SidEmpty; }
        }
		




		/// <summary>
		/// Method performs SELECT by entity id.
		/// </summary>
		/// <returns>
		/// Selected CTable or null .
		/// </returns>
		public new CTableSST SelectByEntityId()
		{
			// Declared with new to hide the base method so callers get a CTableSST back. Calling
			// through a base-typed reference reaches the hidden base member instead.
			return base.SelectByEntityIdInternal<CTableSST>();
		}



		
		/// <summary>
		/// Method performs the select operation on the database by history key.
		/// </summary>
		/// <param name="id">identifier</param>
		/// <returns>
		/// Selected CTableSST or null .
		/// </returns>
		public static CTableSST SelectById( Int32 id )
		{
			// Static entry point. The type argument tells the generic helper which entity type to
			// build from the result.
			return SelectByIdInternal<CTableSST>( id );
		}
		public static CTableSST SelectById( Int32 id, SelectLockModeEnum lockMode )
		{
			return SelectByIdInternal<CTableSST>( id, lockMode );
		}
		

		/// <summary>
		/// Method SELECTs a set of CTables by foreign key.
		/// </summary>
		/// <param name="fkId">identifier</param>		
		public static IList<CTableSST> SelectByFk<IFk>( Int32 fkId )
		{
			// IFk only flows into the helper's type arguments; this method puts no constraint on
			// it. fkId is the key value filtered on.
			return SelectByFkInternal<IFk, CTableSST>( fkId );
		}
		public static IList<CTableSST> SelectByFk<IFk>( Int32 fkId, SelectLockModeEnum lockMode )
		{
			return SelectByFkInternal<IFk, CTableSST>( fkId, lockMode );
		}
	
	    /// <summary>
	    /// Method SELECTs a set of CTables filtered by simple pattern. Method automatically  
	    /// generated.
	    /// </summary>
	    /// <returns>
	    /// List of selected CTables .
	    /// </returns>		
		public IList<CTableSST> SelectByPattern()
		{                      
			// Passes this instance itself as the pattern, so the filter comes from the current
			// object's state.
			return SelectByPatternInternal<CTableSST>( this );
		}
		public IList<CTableSST> SelectByPattern( SelectLockModeEnum lockMode )
		{
			return SelectByPatternInternal<CTableSST>( this, lockMode );
		}
		
		/// <summary>
		/// Among the SelectById overloads, those taking SelectHistoricalModeEnum return lists.
		/// Those taking only a time and/or lock mode return a single entity.
		/// </summary>
		public static CTableSST SelectById(Int32 id, DateTime time  ) 
		{
			return SelectByIdInternal< CTableSST >( id,  time ); 
		}
		public static IList<CTableSST> SelectById(Int32 id, SelectHistoricalModeEnum selectMode  ) 
		{
			return SelectByIdInternal< CTableSST >( id,  selectMode ); 
		}
		public static IList<CTableSST> SelectById(Int32 id, DateTime time, SelectHistoricalModeEnum selectMode ) 
		{
			return SelectByIdInternal< CTableSST >( id,  time,  selectMode ); 
		}
		public static IList<CTableSST> SelectById( Int32 id, SelectLockModeEnum lockMode, SelectHistoricalModeEnum selectMode ) 
		{
			return SelectByIdInternal< CTableSST >( id, lockMode, selectMode ); 
		}
		public static IList<CTableSST> SelectById( Int32 id, DateTime time, SelectLockModeEnum lockMode, SelectHistoricalModeEnum selectMode ) 
		{
			return SelectByIdInternal< CTableSST >( id, time, lockMode, selectMode ); 
		}
		public static CTableSST SelectById( Int32 id, DateTime time, SelectLockModeEnum lockMode ) 
		{
			return SelectByIdInternal< CTableSST >( id, time, lockMode ); 
		}

		/// <summary>
		/// The historical SelectByFk overloads mirror SelectById. Each adds a time, selectMode
		/// and/or lockMode and forwards them unchanged in the same order.
		/// </summary>
		public static IList< CTableSST > SelectByFk< IFk >( Int32 fkId, DateTime time )
		{
			return SelectByFkInternal< IFk, CTableSST >( fkId, time );
		}
		public static IList< CTableSST > SelectByFk< IFk >( Int32 fkId, SelectHistoricalModeEnum selectMode )
		{
			return SelectByFkInternal< IFk, CTableSST >( fkId, selectMode );
		}
		public static IList< CTableSST > SelectByFk< IFk >( Int32 fkId, DateTime time, SelectHistoricalModeEnum selectMode )
		{
			return SelectByFkInternal< IFk, CTableSST >( fkId, time, selectMode );
		}
		public static IList<CTableSST> SelectByFk<IFk>(Int32 fkId, SelectLockModeEnum lockMode,SelectHistoricalModeEnum selectMode )
		{
			return SelectByFkInternal< IFk, CTableSST >( fkId, lockMode, selectMode );
		}

		public static IList< CTableSST > SelectByFk< IFk >( Int32 fkId, DateTime time, SelectLockModeEnum lockMode, SelectHistoricalModeEnum selectMode )
		{
			return SelectByFkInternal< IFk, CTableSST >( fkId, time, lockMode, selectMode );
		}
		public static IList<CTableSST> SelectByFk<IFk>(Int32 fkId, DateTime time, SelectLockModeEnum lockMode )
		{
			return SelectByFkInternal< IFk, CTableSST >( fkId, time, lockMode );
		}

		/// <summary>
		/// Method SELECTs a set of CTables filtered by simple pattern. Method automatically  
		/// generated.
		/// </summary>
		/// <param name="time">time of the selected data</param>
		/// <returns>
		/// List of selected CTables .
		/// </returns>		
		public IList<CTableSST> SelectByPattern(DateTime time )
		{
			// Historical pattern variants. Every one passes this as the pattern, plus whichever
			// time, selectMode or lockMode arguments it was given.
			return SelectByPatternInternal< CTableSST >( this, time );
		}
		public IList<CTableSST> SelectByPattern( SelectHistoricalModeEnum selectMode )
		{
			return SelectByPatternInternal< CTableSST >( this, selectMode );
		}
		public IList<CTableSST> SelectByPattern(DateTime time,SelectHistoricalModeEnum selectMode )
		{
			return SelectByPatternInternal< CTableSST >( this, time, selectMode );
		}
		public IList<CTableSST> SelectByPattern( SelectLockModeEnum lockMode, SelectHistoricalModeEnum selectMode )
		{
			return SelectByPatternInternal< CTableSST >( this, lockMode, selectMode );
		}

		public override IEnumerable Select()
		{
			// The untyped Select fixes the options to NoLock and BusinessCurrent. Callers needing
			// other lock or history modes must use a SelectByPattern overload.
			return SelectByPattern( SelectLockModeEnum.NoLock, SelectHistoricalModeEnum.BusinessCurrent );  
		}

		public IList<CTableSST> SelectByPattern(DateTime time, SelectLockModeEnum lockMode, SelectHistoricalModeEnum selectMode )
		{
			return SelectByPatternInternal< CTableSST >( this, time, lockMode, selectMode );
		}
		public IList<CTableSST> SelectByPattern(DateTime time,SelectLockModeEnum lockMode)
		{
			return SelectByPatternInternal< CTableSST >( this, time, lockMode);
		}



		/// <summary>
		/// method deletes object in table CTable
		/// <remarks>
		/// <see cref ="DeleteInternal"/>		
		/// </remarks>
		/// </summary>
		public override void Delete ( )
		{
			// The base delete step runs before DeleteOnSubmit queues this object, so if
			// DeleteInternal throws, nothing is queued.
			DeleteInternal(   );
			var dataContext =  GetDataContext<WeltetraWSFrameworkNGDataContext>();
			dataContext.DeleteOnSubmit( this );
		}
		
	
		/// <summary>
		/// method deletes object in table CTable
		/// <remarks>
		/// <see cref ="DeletePermanentInternal"/>		
		/// </remarks>
		/// </summary>
		public override void DeletePermanent ( )
		{
			// Same order as Delete: the permanent-delete step first, then queuing for deletion in
			// the data context.
			DeletePermanentInternal(   );
			var dataContext =  GetDataContext<WeltetraWSFrameworkNGDataContext>();
			dataContext.DeleteOnSubmit( this );
		}
		
	
		/// <summary>
		/// method deletes object in table CTable
		/// <remarks>
		/// <see cref ="DeleteHistoricalInternal"/>		
		/// </remarks>
		/// </summary>
		public override void DeleteHistorical ( )
		{
			// Same order as Delete, with the historical delete step first.
			DeleteHistoricalInternal(   );
			var dataContext =  GetDataContext<WeltetraWSFrameworkNGDataContext>();
			dataContext.DeleteOnSubmit( this );
		}
		public override void DeleteHistorical( DateTime thTo )
		{
			// Passes thTo to the historical delete step before queuing the object for deletion.
			DeleteHistoricalInternal( thTo  );
			var dataContext = GetDataContext< WeltetraWSFrameworkNGDataContext >();
			dataContext.DeleteOnSubmit( this );	
		}
	

		/// <summary>
		/// method updates object in table CTable
		/// <remarks>
		/// <see cref ="UpdateInternal"/>		
		/// </remarks>
		/// </summary>
		public override void Update ()
		{
			// Unlike insert and delete, the update variants only call the base step and queue
			// nothing in the data context here.
			UpdateInternal(  );
		}
		
		public override void UpdateRevision()
		{
			UpdateRevisionInternal();
		}

		public override void UpdateRevision( DateTime thWhen )
		{
			UpdateRevisionInternal( thWhen );
		}

		public override void UpdateChange()
		{
			UpdateChangeInternal();
		}

		public override void UpdateChange( DateTime thWhen )
		{
			UpdateChangeInternal( thWhen );
		}

		/// <summary>
		/// method inserts object into table CTable
		/// <remarks>
		/// <see cref ="InsertInternal"/>		
		/// </remarks>
		/// </summary>
		public override void Insert ()
		{
			// InsertInternal runs before InsertOnSubmit, so the base step has run before the
			// object is queued.
			InsertInternal();
			var datacontext = GetDataContext<WeltetraWSFrameworkNGDataContext>();
			datacontext.InsertOnSubmit( this );
		}

		/// <summary>
		/// method inserts object historically into table CTable
		/// <remarks>
		/// <see cref ="InsertHistoricalInternal"/>		
		/// </remarks>
		/// </summary>
		public override void InsertHistorical()
		{
			// Same insert-then-queue order, using the historical insert step.
			InsertHistoricalInternal();
			var datacontext = GetDataContext<WeltetraWSFrameworkNGDataContext>();
            datacontext.InsertOnSubmit( this );
		}

		public override void InsertHistorical( DateTime? thFrom )
		{
			// thFrom is nullable and is passed through unchanged; null is handed to the base step
			// as is.
			InsertHistoricalInternal( thFrom );
			var datacontext = GetDataContext< WeltetraWSFrameworkNGDataContext >();
			datacontext.InsertOnSubmit( this );
		}

		public override void InsertHistorical( DateTime? thFrom, DateTime? thTo )
		{
			// Both bounds are nullable and forwarded in order, from first and then to.
			InsertHistoricalInternal( thFrom, thTo );
			var datacontext = GetDataContext< WeltetraWSFrameworkNGDataContext >();
			datacontext.InsertOnSubmit( this );
		}

		public override void Persist()
		{
			// The base Persist runs before the typed context call, so anything it does to this
			// entity happens before the switch below reads UpdateMode.
			base.Persist();

			// obtain data context of the transaction
			var context = GetTransactionContext().GetDataContext< WeltetraWSFrameworkNGDataContext >();
			// Only Insert, Update and Delete reach the data context. Any other UpdateMode value
			// falls to default and writes nothing.
			switch( UpdateMode )
			{
				case UpdateModeEnum.Insert:
					context.InsertCTableSST( this );
					break;
				
				case UpdateModeEnum.Update:
					context.UpdateCTableSST( this );
					break;
					
				case UpdateModeEnum.Delete:
					context.DeleteCTableSST( this );
					break;
				default:
					//its not neccessary to do anything
					break;
			}
			
		}

		public override IList< TResult > Select< TResult >( TResult pattern )
		{
			// Both conversions use as. A pattern that is not a CTableSST reaches SelectInternal as
			// null, and a TResult other than CTableSST makes the result cast yield null instead of
			// throwing.
			return SelectInternal( pattern as CTableSST ) as IList< TResult >;
		}


		/// <summary>
		/// SELECTs a set of CTable filtered by pattern
		/// <param name="pattern">
		/// pattern defining SELECT filter
		/// </param>
		/// <returns>
		/// List of selected CTables. 
		/// </returns>
		/// </summary>
		public IList< CTableSST > SelectInternal( CTableSST pattern )
		{
            // The data context is fetched before the switch, so it is obtained even when the
            // operation ends up in the throwing default branch.
            var dataContext = GetDataContext<WeltetraWSFrameworkNGDataContext>();
            // Only the operations listed below may select, and all call the same procedure
            // with the same pattern. Any other SCUDOperation throws InvalidOperationException, and
            // the message names the operation, so the error shows which mode was active.
            switch( SCUDOperation )
			{
				// Every allowed case makes the identical procedure call. Allowing another
				// operation only needs a new case label; it does not need new query logic.
				case CUDOperationsEnum.SelectByPattern :
				case CUDOperationsEnum.SCUDCreateHistoricalProc :
					return dataContext.callSgCTableSSST(pattern);
				case CUDOperationsEnum.SCUDCreateProc :
					return dataContext.callSgCTableSSST(pattern);
				case CUDOperationsEnum.SCUDHistoricalProc :
					return dataContext.callSgCTableSSST(pattern);
				case CUDOperationsEnum.SCUDInsertProc :
					return dataContext.callSgCTableSSST(pattern);
				case CUDOperationsEnum.SCUDModifyHistoricalProc :
					return dataContext.callSgCTableSSST(pattern);
				case CUDOperationsEnum.SCUDSelectHistoricalProc :
					return dataContext.callSgCTableSSST(pattern);

                // The exception text joins the enum value's ToString, for example "Operation X is
                // forbidden on CTableSST".
                default: throw new InvalidOperationException("Operation " + SCUDOperation + " is forbidden on CTableSST");
			}
		}


	}
}
