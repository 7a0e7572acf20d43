/*
 * Exposes stored procedures of the SST schema as typed C# methods and wraps them for entity
 * objects, as one part of a data context. SG_C_TABLE_S and SG_C_TABLE_M declare, through
 * attributes, each procedure parameter's database name, direction and property interface, then
 * pass their own MethodInfo and argument values to the inherited ExecuteProcedure. The callSg
 * wrappers turn an entity into those arguments, sending null for any property whose Specified flag
 * is false. They run the procedure, read output values back from the result set by argument
 * position, copy identifiers onto the entity and hand errors to DbDriver.CheckSQLException. The
 * Insert, Update and Delete methods for CTidStateSST accept only certain CUD operations, route
 * each to one call and then fire the matching After hook on the entity.
 */
namespace Components.Weltetra.WSFramework.NG.DataClasses {
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Reflection;
    using global::Weltetra.Component.Interfaces;
    using global::Weltetra.WSFramework.Attributes;
    using global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes;
    using global::Weltetra.WSFramework.Transaction;
    using global::Components.Weltetra.WSFramework.NG.DataInterfaces.StandardObjectTypes;
    using SST = global::Components.Weltetra.WSFramework.NG.DataInterfaces.SST;
    
    
    public partial class WeltetraWSFrameworkNGDataContext : global::Weltetra.WSFramework.Transaction.WSDataContext {
        
        /// <summary>
        /// Binds this method to procedure SG_C_TABLE_S in schema SST, with CTableSST named as the
        /// row type of its result. Parameter order matters because ExecuteProcedure receives the
        /// values in this same order. Counted from 0 the way the callers here read result values,
        /// ERROR is 3, PARAMS 4, DEBUG 5, NL_TABLE_ID 11 and NJ_TABLE_SID 12.
        /// </summary>
        [DbProcedureAttribute(SchemaName="SST", ProcedureName="SG_C_TABLE_S")]
        [DbResultAttribute(typeof(CTableSST))]
        public WSProcedureResultset SG_C_TABLE_S([DbParameterAttribute("FLAGS_S", typeof(IBlockDBFWGeneratedProcedureSTechnicalModesPropertyInterface.IFlagsS), true, ParameterDirection.Input)] string FlagsS, [DbParameterAttribute("HISTORICAL", typeof(IBlockDBFWGeneratedProcedureSTechnicalModesPropertyInterface.IHistorical), true, ParameterDirection.Input)] System.Nullable<int> Historical, [DbParameterAttribute("PLACELOCK", typeof(IBlockDBFWGeneratedProcedureSTechnicalModesPropertyInterface.IPlacelock), true, ParameterDirection.Input)] System.Nullable<int> Placelock, [DbParameterAttribute("ERROR", typeof(IBlockDBFWStandardProcedureErrorHandlingPropertyInterface.IError), true, ParameterDirection.Output)] out System.Nullable<int> Error, [DbParameterAttribute("PARAMS", typeof(IBlockDBFWStandardProcedureErrorHandlingPropertyInterface.IParams), true, ParameterDirection.Output)] out string Params, [DbParameterAttribute("DEBUG", typeof(IBlockDBFWStandardProcedureErrorHandlingPropertyInterface.IDebug), true, ParameterDirection.Output)] out string Debug, [DbParameterAttribute("SV_CALLID", typeof(IBlockDBNGStandardProcedureTIDAttributesPropertyInterface.ISvCallid), true, ParameterDirection.Input)] string SvCallid, [DbParameterAttribute("TID", typeof(IBlockDBNGStandardProcedureTIDAttributesPropertyInterface.ITid), true, ParameterDirection.Input)] System.Nullable<long> Tid, [DbParameterAttribute("TH_WHEN", typeof(IBlockDBNGStandardProcedureTimeSearchAttributesPropertyInterface.IThWhen), true, ParameterDirection.Input)] System.Nullable<System.DateTime> ThWhen, [DbParameterAttribute("TW_WHEN", typeof(IBlockDBNGStandardProcedureTimeSearchAttributesPropertyInterface.ITwWhen), true, ParameterDirection.Input)] System.Nullable<System.DateTime> TwWhen, [DbParameterAttribute("IMPL_ALIAS", typeof(IDBNGEnumPropertyInterface.IImplAlias), true, ParameterDirection.Input)] string ImplAlias, [DbParameterAttribute("NL_TABLE_ID", typeof(SST.ICTablePropertyInterface.INlTableId), true, ParameterDirection.InputOutput)] ref System.Nullable<int> NlTableId, [DbParameterAttribute("NJ_TABLE_SID", typeof(SST.ICTablePropertyInterface.INjTableSid), true, ParameterDirection.InputOutput)] ref System.Nullable<long> NjTableSid, [DbParameterAttribute("SV_SCHEMA", typeof(SST.ICTablePropertyInterface.ISvSchema), true, ParameterDirection.Input)] string SvSchema, [DbParameterAttribute("SV_NAME", typeof(SST.ICTablePropertyInterface.ISvName), true, ParameterDirection.Input)] string SvName, [DbParameterAttribute("UV_PACKAGE_NAME", typeof(SST.ICTablePropertyInterface.IUvPackageName), true, ParameterDirection.Input)] string UvPackageName, [DbParameterAttribute("UV_FULL_PACKAGE_NAME", typeof(SST.ICTablePropertyInterface.IUvFullPackageName), true, ParameterDirection.Input)] string UvFullPackageName, [DbParameterAttribute("UV_LOGICAL_NAME", typeof(SST.ICTablePropertyInterface.IUvLogicalName), true, ParameterDirection.Input)] string UvLogicalName, [DbParameterAttribute("LV_ENUM", typeof(SST.ICTablePropertyInterface.ILvEnum), true, ParameterDirection.Input)] System.Nullable<bool> LvEnum, [DbParameterAttribute("SV_EXTERNAL_CODE", typeof(SST.ICTablePropertyInterface.ISvExternalCode), true, ParameterDirection.Input)] string SvExternalCode) {
            // C# requires out parameters to be assigned before they can be read, and the call
            // below reads them, so null goes into these output-only slots.
            Error = default(System.Nullable<int>);
            Params = default(string);
            Debug = default(string);
            // Gives ExecuteProcedure access to this method's DbProcedure attribute and to the
            // DbParameter attributes on its parameters, so those attributes have to stay on this
            // method.
            MethodInfo method = ((MethodInfo)(System.Reflection.MethodInfo.GetCurrentMethod()));
            // Arguments follow the declared parameter order exactly, out and ref ones included;
            // reordering either the signature or this list would pair values with the wrong
            // DbParameter metadata. This method copies no returned output value into its out or
            // ref parameters, so callers fetch those values from the result set.
            WSProcedureResultset result = this.ExecuteProcedure(method, FlagsS, Historical, Placelock, Error, Params, Debug, SvCallid, Tid, ThWhen, TwWhen, ImplAlias, NlTableId, NjTableSid, SvSchema, SvName, UvPackageName, UvFullPackageName, UvLogicalName, LvEnum, SvExternalCode);
            return result;
        }
        
        /// <summary>
        /// Sends one CTableSST through SG_C_TABLE_M and updates the entity with the identifiers the
        /// result set reports. Nothing is returned, and failures go only to
        /// DbDriver.CheckSQLException.
        /// </summary>
        public void callSgCTableMSST(CTableSST instance) {
            System.Nullable<long> iid;
            iid = default(System.Nullable<long>);
            System.Nullable<int> error;
            error = default(System.Nullable<int>);
            string parameters;
            parameters = default(string);
            string debug;
            debug = default(string);
            System.Nullable<int> tableId;
            System.Nullable<long> tableSid;
            WSProcedureResultset resultset = null;
            // The table id and sid are InputOutput, so they are sent in and later replaced by what
            // comes back. A value whose Specified flag is false goes in as null: NlTableId = 5
            // with NlTableIdSpecified false is sent as null.
            tableId = (instance.NlTableIdSpecified ? instance.NlTableId : ((System.Nullable<int>)(null)));
            tableSid = (instance.NjTableSidSpecified ? instance.NjTableSid : ((System.Nullable<long>)(null)));
            try {
                System.Nullable<char> oper;
                string flagsM;
                System.Nullable<System.DateTime> thFrom;
                System.Nullable<System.DateTime> thTo;
                string svCallid;
                System.Nullable<long> tid;
                string implAlias;
                string svSchema;
                string svName;
                string uvPackageName;
                string uvFullPackageName;
                string uvLogicalName;
                string svExternalCode;
                System.Nullable<bool> lvEnum;
                // Each plain input follows the same rule, taking the property value when its
                // Specified flag is true and null otherwise.
                oper = (instance.OperSpecified ? instance.Oper : ((System.Nullable<char>)(null)));
                flagsM = (instance.FlagsMSpecified ? instance.FlagsM : ((string)(null)));
                thFrom = (instance.ThFromSpecified ? instance.ThFrom : ((System.Nullable<System.DateTime>)(null)));
                thTo = (instance.ThToSpecified ? instance.ThTo : ((System.Nullable<System.DateTime>)(null)));
                svCallid = (instance.SvCallidSpecified ? instance.SvCallid : ((string)(null)));
                tid = (instance.TidSpecified ? instance.Tid : ((System.Nullable<long>)(null)));
                implAlias = (instance.ImplAliasSpecified ? instance.ImplAlias : ((string)(null)));
                svSchema = (instance.SvSchemaSpecified ? instance.SvSchema : ((string)(null)));
                svName = (instance.SvNameSpecified ? instance.SvName : ((string)(null)));
                uvPackageName = (instance.UvPackageNameSpecified ? instance.UvPackageName : ((string)(null)));
                uvFullPackageName = (instance.UvFullPackageNameSpecified ? instance.UvFullPackageName : ((string)(null)));
                uvLogicalName = (instance.UvLogicalNameSpecified ? instance.UvLogicalName : ((string)(null)));
                svExternalCode = (instance.SvExternalCodeSpecified ? instance.SvExternalCode : ((string)(null)));
                lvEnum = (instance.LvEnumSpecified ? instance.LvEnum : ((System.Nullable<bool>)(null)));
                // After this call the out locals hold only the defaults SG_C_TABLE_M assigns, and
                // the ref locals still hold what was sent; the lines below overwrite them from the
                // result set.
                resultset = this.SG_C_TABLE_M(oper, flagsM, thFrom, thTo, out iid, out error, out parameters, out debug, svCallid, tid, implAlias, ref tableId, ref tableSid, svSchema, svName, uvPackageName, uvFullPackageName, uvLogicalName, lvEnum, svExternalCode);
                // Indexes are positions in SG_C_TABLE_M's parameter list counted from 0: IID 4,
                // ERROR 5, PARAMS 6, DEBUG 7, NL_TABLE_ID 11, NJ_TABLE_SID 12. Adding or moving a
                // parameter in that signature shifts these numbers, and they must be changed to
                // match.
                iid = ((System.Nullable<long>)(resultset.GetParameterValue(4)));
                error = ((System.Nullable<int>)(resultset.GetParameterValue(5)));
                parameters = ((string)(resultset.GetParameterValue(6)));
                debug = ((string)(resultset.GetParameterValue(7)));
                tableId = ((System.Nullable<int>)(resultset.GetParameterValue(11)));
                tableSid = ((System.Nullable<long>)(resultset.GetParameterValue(12)));
                // Only Iid, NlTableId and NjTableSid are copied back. They are written before the
                // result set is checked on the next line, so the entity is updated whatever that
                // check then does.
                instance.Iid = iid;
                instance.NlTableId = tableId;
                instance.NjTableSid = tableSid;
                this.DbDriver.CheckSQLException(resultset);
            }
            catch (Exception exc) {
                // Any exception from the try block goes to the driver here, including one from
                // reading the entity's properties, the casts or the check on the result set; the
                // method has no other error path.
                this.DbDriver.CheckSQLException(exc);
            }
            finally {
                // resultset stays null when SG_C_TABLE_M throws before returning, so Dispose runs
                // only on a result set that was actually obtained.
                if ((resultset == null)) {
                }
                else {
                    resultset.Dispose();
                }
            }
        }
        
        /// <summary>
        /// Binds to SST.SG_C_TABLE_M, the procedure callSgCTableMSST runs. It declares no result
        /// row type. Besides the SG_C_TABLE_S inputs it takes OPER, FLAGS_M, TH_FROM and TH_TO and
        /// has an IID output, and it has no HISTORICAL, PLACELOCK, TH_WHEN or TW_WHEN.
        /// </summary>
        [DbProcedureAttribute(SchemaName="SST", ProcedureName="SG_C_TABLE_M")]
        public WSProcedureResultset SG_C_TABLE_M([DbParameterAttribute("OPER", typeof(IBlockDBFWGeneratedProcedureMTechnicalModesPropertyInterface.IOper), true, ParameterDirection.Input)] System.Nullable<char> Oper, [DbParameterAttribute("FLAGS_M", typeof(IBlockDBFWGeneratedProcedureMTechnicalModesPropertyInterface.IFlagsM), true, ParameterDirection.Input)] string FlagsM, [DbParameterAttribute("TH_FROM", typeof(IBlockDBFWHistoricalTableBusinessTimesPropertyInterface.IThFrom), true, ParameterDirection.Input)] System.Nullable<System.DateTime> ThFrom, [DbParameterAttribute("TH_TO", typeof(IBlockDBFWHistoricalTableBusinessTimesPropertyInterface.IThTo), true, ParameterDirection.Input)] System.Nullable<System.DateTime> ThTo, [DbParameterAttribute("IID", typeof(IBlockDBFWHistoricalTableIIDPropertyInterface.IIid), true, ParameterDirection.Output)] out System.Nullable<long> Iid, [DbParameterAttribute("ERROR", typeof(IDBFWStandardProcedureErrorHandlingPropertyInterface.IError), true, ParameterDirection.Output)] out System.Nullable<int> Error, [DbParameterAttribute("PARAMS", typeof(IDBFWStandardProcedureErrorHandlingPropertyInterface.IParams), true, ParameterDirection.Output)] out string Params, [DbParameterAttribute("DEBUG", typeof(IDBFWStandardProcedureErrorHandlingPropertyInterface.IDebug), true, ParameterDirection.Output)] out string Debug, [DbParameterAttribute("SV_CALLID", typeof(IBlockDBNGStandardProcedureTIDAttributesPropertyInterface.ISvCallid), true, ParameterDirection.Input)] string SvCallid, [DbParameterAttribute("TID", typeof(IBlockDBNGStandardProcedureTIDAttributesPropertyInterface.ITid), true, ParameterDirection.Input)] System.Nullable<long> Tid, [DbParameterAttribute("IMPL_ALIAS", typeof(IDBNGEnumPropertyInterface.IImplAlias), true, ParameterDirection.Input)] string ImplAlias, [DbParameterAttribute("NL_TABLE_ID", typeof(SST.ICTablePropertyInterface.INlTableId), true, ParameterDirection.InputOutput)] ref System.Nullable<int> NlTableId, [DbParameterAttribute("NJ_TABLE_SID", typeof(SST.ICTablePropertyInterface.INjTableSid), true, ParameterDirection.InputOutput)] ref System.Nullable<long> NjTableSid, [DbParameterAttribute("SV_SCHEMA", typeof(SST.ICTablePropertyInterface.ISvSchema), true, ParameterDirection.Input)] string SvSchema, [DbParameterAttribute("SV_NAME", typeof(SST.ICTablePropertyInterface.ISvName), true, ParameterDirection.Input)] string SvName, [DbParameterAttribute("UV_PACKAGE_NAME", typeof(SST.ICTablePropertyInterface.IUvPackageName), true, ParameterDirection.Input)] string UvPackageName, [DbParameterAttribute("UV_FULL_PACKAGE_NAME", typeof(SST.ICTablePropertyInterface.IUvFullPackageName), true, ParameterDirection.Input)] string UvFullPackageName, [DbParameterAttribute("UV_LOGICAL_NAME", typeof(SST.ICTablePropertyInterface.IUvLogicalName), true, ParameterDirection.Input)] string UvLogicalName, [DbParameterAttribute("LV_ENUM", typeof(SST.ICTablePropertyInterface.ILvEnum), true, ParameterDirection.Input)] System.Nullable<bool> LvEnum, [DbParameterAttribute("SV_EXTERNAL_CODE", typeof(SST.ICTablePropertyInterface.ISvExternalCode), true, ParameterDirection.Input)] string SvExternalCode) {
            // Output-only slots are set to null so they can be passed on below. The two
            // InputOutput ids keep the caller's values and are sent in as given.
            Iid = default(System.Nullable<long>);
            Error = default(System.Nullable<int>);
            Params = default(string);
            Debug = default(string);
            MethodInfo method = ((MethodInfo)(System.Reflection.MethodInfo.GetCurrentMethod()));
            // The order mirrors the signature, and these 0-based positions are the ones
            // callSgCTableMSST reads back with GetParameterValue.
            WSProcedureResultset result = this.ExecuteProcedure(method, Oper, FlagsM, ThFrom, ThTo, Iid, Error, Params, Debug, SvCallid, Tid, ImplAlias, NlTableId, NjTableSid, SvSchema, SvName, UvPackageName, UvFullPackageName, UvLogicalName, LvEnum, SvExternalCode);
            return result;
        }
        
        /// <summary>
        /// Picks the path from the entity's SCUDOperation. Insert and InsForIdentity make the same
        /// callSgCTidStateMSST call, so the two are not told apart here, and AfterInsert then runs
        /// on the entity.
        /// </summary>
        internal void InsertCTidStateSST(CTidStateSST instance) {
            switch (((global::Weltetra.WSFramework.Entity.CommonDataEntityBase)(instance)).SCUDOperation) {
                case global::Weltetra.WSFramework.Interface.Entity.CUDOperationsEnum.Insert:
                    // AfterInsert runs only if the call returns normally; an exception from the
                    // call skips the hook and leaves the method.
                    this.callSgCTidStateMSST(instance);
                    ((global::Weltetra.WSFramework.Entity.CommonDataEntity)(instance)).AfterInsert();
                    break;
                case global::Weltetra.WSFramework.Interface.Entity.CUDOperationsEnum.InsForIdentity:
                    this.callSgCTidStateMSST(instance);
                    ((global::Weltetra.WSFramework.Entity.CommonDataEntity)(instance)).AfterInsert();
                    break;
                // Every other operation is rejected. A Delete arriving here throws
                // InvalidOperationException with the message "Operation Delete is forbidden on
                // CTidStateSST".
                default:
                    throw new System.InvalidOperationException(("Operation " 
                                + (((global::Weltetra.WSFramework.Entity.CommonDataEntityBase)(instance)).SCUDOperation + " is forbidden on CTidStateSST")));
            }
        }
        
        /// <summary>
        /// Update, InsUpdate, InsToClone and InsToCntreg share one path: the same
        /// callSgCTidStateMSST call followed by AfterUpdate. Any other value, plain Insert
        /// included, throws InvalidOperationException.
        /// </summary>
        internal void UpdateCTidStateSST(CTidStateSST instance) {
            switch (((global::Weltetra.WSFramework.Entity.CommonDataEntityBase)(instance)).SCUDOperation) {
                case global::Weltetra.WSFramework.Interface.Entity.CUDOperationsEnum.Update:
                    // The operation kind is not passed to the call, so all four cases send the
                    // same arguments from here.
                    this.callSgCTidStateMSST(instance);
                    ((global::Weltetra.WSFramework.Entity.CommonDataEntity)(instance)).AfterUpdate();
                    break;
                case global::Weltetra.WSFramework.Interface.Entity.CUDOperationsEnum.InsUpdate:
                    this.callSgCTidStateMSST(instance);
                    ((global::Weltetra.WSFramework.Entity.CommonDataEntity)(instance)).AfterUpdate();
                    break;
                case global::Weltetra.WSFramework.Interface.Entity.CUDOperationsEnum.InsToClone:
                    this.callSgCTidStateMSST(instance);
                    ((global::Weltetra.WSFramework.Entity.CommonDataEntity)(instance)).AfterUpdate();
                    break;
                case global::Weltetra.WSFramework.Interface.Entity.CUDOperationsEnum.InsToCntreg:
                    this.callSgCTidStateMSST(instance);
                    ((global::Weltetra.WSFramework.Entity.CommonDataEntity)(instance)).AfterUpdate();
                    break;
                default:
                    throw new System.InvalidOperationException(("Operation " 
                                + (((global::Weltetra.WSFramework.Entity.CommonDataEntityBase)(instance)).SCUDOperation + " is forbidden on CTidStateSST")));
            }
        }
        
        /// <summary>
        /// Delete, TrueDelete and CloseInReg each make the same call and then run AfterDelete, with
        /// the operation kind not passed as an argument. Any other value throws
        /// InvalidOperationException.
        /// </summary>
        internal void DeleteCTidStateSST(CTidStateSST instance) {
            switch (((global::Weltetra.WSFramework.Entity.CommonDataEntityBase)(instance)).SCUDOperation) {
                case global::Weltetra.WSFramework.Interface.Entity.CUDOperationsEnum.Delete:
                    // As with insert and update, the After hook is reached only when the call
                    // returns without throwing.
                    this.callSgCTidStateMSST(instance);
                    ((global::Weltetra.WSFramework.Entity.CommonDataEntity)(instance)).AfterDelete();
                    break;
                case global::Weltetra.WSFramework.Interface.Entity.CUDOperationsEnum.TrueDelete:
                    this.callSgCTidStateMSST(instance);
                    ((global::Weltetra.WSFramework.Entity.CommonDataEntity)(instance)).AfterDelete();
                    break;
                case global::Weltetra.WSFramework.Interface.Entity.CUDOperationsEnum.CloseInReg:
                    this.callSgCTidStateMSST(instance);
                    ((global::Weltetra.WSFramework.Entity.CommonDataEntity)(instance)).AfterDelete();
                    break;
                default:
                    throw new System.InvalidOperationException(("Operation " 
                                + (((global::Weltetra.WSFramework.Entity.CommonDataEntityBase)(instance)).SCUDOperation + " is forbidden on CTidStateSST")));
            }
        }
        
        /// <summary>
        /// Runs SG_C_TID_STATE_S with the filters set on instance and returns the rows it yields as
        /// CTidStateSST objects. The instance also carries data back: its NlTidStateId and
        /// NjTidStateSid are replaced by the values in the result set.
        /// </summary>
        public IList<CTidStateSST> callSgCTidStateSSST(CTidStateSST instance) {
            System.Nullable<int> error;
            error = default(System.Nullable<int>);
            string parameters;
            parameters = default(string);
            string debug;
            debug = default(string);
            System.Nullable<int> tidStateId;
            System.Nullable<long> tidStateSid;
            WSProcedureResultset resultset = null;
            IList<CTidStateSST> result;
            // The same mapping as in callSgCTableMSST applies: unspecified properties become null,
            // and the two ids are sent in and read back.
            tidStateId = (instance.NlTidStateIdSpecified ? instance.NlTidStateId : ((System.Nullable<int>)(null)));
            tidStateSid = (instance.NjTidStateSidSpecified ? instance.NjTidStateSid : ((System.Nullable<long>)(null)));
            try {
                string flagsS;
                System.Nullable<int> historical;
                System.Nullable<int> placelock;
                string svCallid;
                System.Nullable<long> tid;
                System.Nullable<System.DateTime> thWhen;
                System.Nullable<System.DateTime> twWhen;
                string implAlias;
                string svExternalCode;
                flagsS = (instance.FlagsSSpecified ? instance.FlagsS : ((string)(null)));
                historical = (instance.HistoricalSpecified ? instance.Historical : ((System.Nullable<int>)(null)));
                placelock = (instance.PlacelockSpecified ? instance.Placelock : ((System.Nullable<int>)(null)));
                svCallid = (instance.SvCallidSpecified ? instance.SvCallid : ((string)(null)));
                tid = (instance.TidSpecified ? instance.Tid : ((System.Nullable<long>)(null)));
                thWhen = (instance.ThWhenSpecified ? instance.ThWhen : ((System.Nullable<System.DateTime>)(null)));
                twWhen = (instance.TwWhenSpecified ? instance.TwWhen : ((System.Nullable<System.DateTime>)(null)));
                implAlias = (instance.ImplAliasSpecified ? instance.ImplAlias : ((string)(null)));
                svExternalCode = (instance.SvExternalCodeSpecified ? instance.SvExternalCode : ((string)(null)));
                // This argument order fixes the indexes read below, counted from 0: ERROR 3,
                // PARAMS 4, DEBUG 5, tid state id 12, tid state sid 13. Moving an argument here or
                // in the procedure method's signature shifts them.
                resultset = this.SG_C_TID_STATE_S(flagsS, historical, placelock, out error, out parameters, out debug, svCallid, tid, thWhen, twWhen, implAlias, svExternalCode, ref tidStateId, ref tidStateSid);
                error = ((System.Nullable<int>)(resultset.GetParameterValue(3)));
                parameters = ((string)(resultset.GetParameterValue(4)));
                debug = ((string)(resultset.GetParameterValue(5)));
                tidStateId = ((System.Nullable<int>)(resultset.GetParameterValue(12)));
                tidStateSid = ((System.Nullable<long>)(resultset.GetParameterValue(13)));
                // The ids are written to the instance before the check, so they change whatever
                // the check does next.
                instance.NlTidStateId = tidStateId;
                instance.NjTidStateSid = tidStateSid;
                this.DbDriver.CheckSQLException(resultset);
                // Rows are read only after CheckSQLException has been given the result set. If
                // that check throws, the catch below runs and no rows are read.
                result = resultset.ReadNextResult<CTidStateSST>();
            }
            catch (Exception exc) {
                this.DbDriver.CheckSQLException(exc);
                // When CheckSQLException returns instead of throwing, the method returns null
                // rather than an empty list, so callers must handle null.
                result = default(IList<CTidStateSST>);
            }
            finally {
                // By the time the result set is disposed, ReadNextResult has already run on the
                // success path.
                if ((resultset == null)) {
                }
                else {
                    resultset.Dispose();
                }
            }
            return result;
        }
    }
}
