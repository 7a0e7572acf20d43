using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Xml.Serialization;
using System.Reflection;
using Weltetra.WSFramework.Entity;
using Weltetra.WSFramework.Transaction;
using Weltetra.WSFramework.Exceptions;
using Weltetra.WSFramework.Interface.Entity;
using Weltetra.WSFramework.Attributes;
using Weltetra.Component.Interfaces;
using Weltetra.WSFramework.DataInterfaces;

namespace Components.Weltetra.WSFramework.NG.DataClasses
{
    public partial class WeltetraWSFrameworkNGDataContext : WSDataContext
    {


        #region Function wrapper

        #region CodeItemFolderInfo Function SG_C_TID_STATE_S

        /// <summary>
        /// Creates entity(ies) from result set of procedure SG_C_TID_STATE_S
        /// </summary>
        /// <param name="FlagsS">[System.String]Indicates whether Element is used within WHERE statement. -1 = yes, null = no - Client side.</param>
        /// <param name="Historical">[System.Int32]Indicates whether Element is used within WHERE statement. -1 = yes, null = no - Server side.</param>
        /// <param name="Placelock">[System.Int32]Indicates whether Element is used within WHERE statement. -1 = yes, null = no - Business logic - via procedure.</param>
        /// <param name="Error">[System.Int32]Indicates whether Element is used within WHERE statement. -1 = yes, null = no - Business logic - via SQL.</param>
        /// <param name="Params">[System.String]Indicates whether Element is used within WHERE statement. -1 = yes, null = no - Business logic - via Advisor.</param>
        /// <param name="Debug">[System.String]Indicates whether Element is used within WHERE statement. -1 = yes, null = no - Business logic - via Job.</param>
        /// <param name="SvCallid">[System.String]Identification of a call from client. Identifications of  two calls are guaranteed unique in ShortTime if their BegAt values differ by at least  2 seconds Type: MAX Length: 255.</param>
        /// <param name="Tid">[System.Int64]Transaction identifier, see Development Handbook, chapter 10 TIDs. Type: NUMERIC Length: 38 decimal digits.</param>
        /// <param name="ThWhen">[System.Nullable`1[[System.DateTime]]]Cannot be NULL. OptimistLock column. Type: NUMERIC Length: 38 decimal digits.</param>
        /// <param name="TwWhen">[System.Nullable`1[[System.DateTime]]]Cannot be NULL. OptimistLock column. Type: NUMERIC Length: 38 decimal digits.</param>
        /// <param name="ImplAlias">[System.String]Selection by ENUM by thTo,twTo. Cannot be NULL.  Key to Client side Enums. Type: CHAR Length: 18.</param>
        /// <param name="SvExternalCode">[System.String]Selection by ENUM by thTo,twTo. Cannot be NULL.  Key to Client side Enums. Type: CHAR Length: 32.</param>
        /// <param name="NlTidStateId">[System.Int32]For retrieving by primary key. Type: NUMERIC Length: 38 decimal digits.</param>
        /// <param name="NjTidStateSid">[System.Int64]For retrieving by primary key. Type: NUMERIC Length: 38 decimal digits.</param>
        /// <returns>Type WSProcedureResultset</returns>
        /// <exception cref="Weltetra.WSFramework.Exceptions.WSDataContextParameterMappingException" />
        [DbProcedure(SchemaName = "SST", ProcedureName = "SG_C_TID_STATE_S")]
        [DbResult(typeof(CTidStateSST))]
        public WSProcedureResultset SG_C_TID_STATE_S(
                [DbParameter("FLAGS_S", typeof(global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes.IBlockDBFWGeneratedProcedureSTechnicalModesPropertyInterface.IFlagsS), true, ParameterDirection.Input)] string FlagsS
                , [DbParameter("HISTORICAL", typeof(global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes.IBlockDBFWGeneratedProcedureSTechnicalModesPropertyInterface.IHistorical), true, ParameterDirection.Input)] Nullable<System.Int32> Historical
                , [DbParameter("PLACELOCK", typeof(global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes.IBlockDBFWGeneratedProcedureSTechnicalModesPropertyInterface.IPlacelock), true, ParameterDirection.Input)] Nullable<System.Int32> Placelock
                , [DbParameter("ERROR", typeof(global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes.IBlockDBFWStandardProcedureErrorHandlingPropertyInterface.IError), true, ParameterDirection.Output)] out Nullable<System.Int32> Error
                , [DbParameter("PARAMS", typeof(global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes.IBlockDBFWStandardProcedureErrorHandlingPropertyInterface.IParams), true, ParameterDirection.Output)] out string Params
                , [DbParameter("DEBUG", typeof(global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes.IBlockDBFWStandardProcedureErrorHandlingPropertyInterface.IDebug), true, ParameterDirection.Output)] out string Debug
                , [DbParameter("SV_CALLID", typeof(Components.Weltetra.WSFramework.NG.DataInterfaces.StandardObjectTypes.IBlockDBNGStandardProcedureTIDAttributesPropertyInterface.ISvCallid), true, ParameterDirection.Input)] string SvCallid
                , [DbParameter("TID", typeof(Components.Weltetra.WSFramework.NG.DataInterfaces.StandardObjectTypes.IBlockDBNGStandardProcedureTIDAttributesPropertyInterface.ITid), true, ParameterDirection.Input)] Nullable<System.Int64> Tid
                , [DbParameter("TH_WHEN", typeof(Components.Weltetra.WSFramework.NG.DataInterfaces.StandardObjectTypes.IBlockDBNGStandardProcedureTimeSearchAttributesPropertyInterface.IThWhen), true, ParameterDirection.Input)] Nullable<DateTime> ThWhen
                , [DbParameter("TW_WHEN", typeof(Components.Weltetra.WSFramework.NG.DataInterfaces.StandardObjectTypes.IBlockDBNGStandardProcedureTimeSearchAttributesPropertyInterface.ITwWhen), true, ParameterDirection.Input)] Nullable<DateTime> TwWhen
                , [DbParameter("IMPL_ALIAS", typeof(Components.Weltetra.WSFramework.NG.DataInterfaces.StandardObjectTypes.IDBNGEnumPropertyInterface.IImplAlias), true, ParameterDirection.Input)] string ImplAlias
                , [DbParameter("SV_EXTERNAL_CODE", typeof(Components.Weltetra.WSFramework.NG.DataInterfaces.StandardObjectTypes.IDBNGEnumPropertyInterface.ISvExternalCode), true, ParameterDirection.Input)] string SvExternalCode
                , [DbParameter("NL_TID_STATE_ID", typeof(Components.Weltetra.WSFramework.NG.DataInterfaces.SST.ICTidStatePropertyInterface.INlTidStateId), true, ParameterDirection.InputOutput)] ref Nullable<System.Int32> NlTidStateId
                , [DbParameter("NJ_TID_STATE_SID", typeof(Components.Weltetra.WSFramework.NG.DataInterfaces.SST.ICTidStatePropertyInterface.INjTidStateSid), true, ParameterDirection.InputOutput)] ref Nullable<System.Int64> NjTidStateSid
                )
        {
            // C# requires out parameters to be assigned before they are read, and the next call
            // reads them as arguments. Setting them to null lets them be passed, and the
            // procedure's real outputs are read back later from the result set, not from these
            // variables.
            Error = null;
            Params = null;
            Debug = null;

            // ExecuteProcedure receives this method's MethodInfo so it can read the DbProcedure,
            // DbResult and DbParameter attributes declared here. The argument list passed below
            // must keep the same order as the declared parameters, because the attributes are
            // matched by position.
            MethodInfo currMethMi = MethodBase.GetCurrentMethod() as MethodInfo;

            // The ref and out arguments are passed by value here, so the values the procedure
            // returns do not flow back into this method's parameters. Callers read them with
            // GetParameterValue using the parameter's zero-based position, for example 12 for
            // NL_TID_STATE_ID.
            WSProcedureResultset res = ExecuteProcedure(currMethMi, FlagsS, Historical, Placelock, Error, Params, Debug, SvCallid, Tid, ThWhen, TwWhen, ImplAlias, SvExternalCode, NlTidStateId, NjTidStateSid);
            return res;
        }

        #endregion

        #region Method callSgCTidStateMSST

        /// <summary>
        /// Initial SVO method to MSST Call to procedure SG_C_TID_STATE_M
        /// </summary>
        /// <param name="instance">[Weltetra.WSFramework.Entity.TidStateEntity]instance to call procedure from</param>
        /// <returns>void</returns>
        public void callSgCTidStateMSST(CTidStateSST instance)
        {
            // These locals receive the output values after the call. They start as null so that a
            // parameter the procedure leaves unset stays null on the entity.
            Nullable<long> iid = null;
            Nullable<int> error = null;
            string params_ = null;
            string debug = null;
            // The key fields are sent only when the entity marks them as specified, and null is
            // sent otherwise. Because they are InputOutput, the procedure may return different
            // values, which are copied back below.
            Nullable<int> nlTidStateId = instance.NlTidStateIdSpecified ? instance.NlTidStateId : (Nullable<int>)null;
            Nullable<long> njTidStateSid = instance.NjTidStateSidSpecified ? instance.NjTidStateSid : (Nullable<long>)null;
            try
            {
                // Each optional input follows the same rule as the key fields: an unspecified
                // field goes to the procedure as null. It is not sent as the entity's default
                // value.
                using (WSProcedureResultset res = SG_C_TID_STATE_M(
                         instance.OperSpecified ? instance.Oper : (Nullable<char>)null
                         , instance.FlagsMSpecified ? instance.FlagsM : null
                         , instance.ThFromSpecified ? instance.ThFrom : (Nullable<DateTime>)null
                         , instance.ThToSpecified ? instance.ThTo : (Nullable<DateTime>)null
                         , out iid
                         , out error
                         , out params_
                         , out debug
                         , instance.SvCallidSpecified ? instance.SvCallid : null
                         , instance.TidSpecified ? instance.Tid : (Nullable<long>)null
                         , instance.ImplAliasSpecified ? instance.ImplAlias : null
                         , instance.SvExternalCodeSpecified ? instance.SvExternalCode : null
                         , ref nlTidStateId
                         , ref njTidStateSid
                         ))
                {
                    // The indexes are positions in the SG_C_TID_STATE_M signature. Here 4 is IID,
                    // 5 is ERROR, 6 is PARAMS, 7 is DEBUG, 12 is NL_TID_STATE_ID and 13 is
                    // NJ_TID_STATE_SID. If a parameter is inserted or removed in that signature,
                    // these numbers shift. Each cast must also match the CLR type of the returned
                    // value.
                    iid = (Nullable<long>)res.GetParameterValue(4);
                    error = (Nullable<int>)res.GetParameterValue(5);
                    params_ = (string)res.GetParameterValue(6);
                    debug = (string)res.GetParameterValue(7);
                    nlTidStateId = (Nullable<int>)res.GetParameterValue(12);
                    njTidStateSid = (Nullable<long>)res.GetParameterValue(13);
                    // The returned identifiers are written onto the entity before the SQL error
                    // check runs. As a result, the instance carries whatever keys the procedure
                    // reported, even when that check raises.
                    instance.Iid = iid;
                    instance.NlTidStateId = nlTidStateId;
                    instance.NjTidStateSid = njTidStateSid;
                    // The error check runs while the result set is still open, inside the using
                    // block.
                    DbDriver.CheckSQLException(res);
                }
            }
            catch (Exception e)
            {
                // Exceptions from the call, from the casts and from the check above all end up
                // here, and the data context's driver decides what happens to them. The instance
                // may already hold the new key values at this point.
                DbDriver.CheckSQLException(e);
            }
        }
	#endregion

        #region CodeItemFolderInfo Function SG_C_TID_STATE_M

        /// <summary>
        /// Creates entity(ies) from result set of procedure SG_C_TID_STATE_M.
        /// </summary>
        /// <param name="Oper">[System.Char]Indicates whether Element is used within WHERE statement. -1 = yes, null = no - Client side.</param>
        /// <param name="FlagsM">[System.String]Indicates whether Element is used within WHERE statement. -1 = yes, null = no - Server side.</param>
        /// <param name="ThFrom">[System.Nullable`1[[System.DateTime]]]Indicates whether Element is used within WHERE statement. -1 = yes, null = no - Business logic - via procedure.</param>
        /// <param name="ThTo">[System.Nullable`1[[System.DateTime]]]Indicates whether Element is used within WHERE statement. -1 = yes, null = no - Business logic - via SQL.</param>
        /// <param name="Error">[System.Int32]Indicates whether Element is used within WHERE statement. -1 = yes, null = no - Business logic - via Advisor.</param>
        /// <param name="Params">[System.String]Indicates whether Element is used within WHERE statement. -1 = yes, null = no - Business logic - via Job.</param>
        /// <param name="Debug">[System.String]Indicates whether Element is used within WHERE statement. -1 = yes, null = no - Parent OptimistLock element got updated. This column has not been updated.</param>
        /// <param name="SvCallid">[System.String]Identification of a call from client. Identifications of  two calls are guaranteed unique in ShortTime if their BegAt values differ by at least  2 seconds Type: MAX Length: 255.</param>
        /// <param name="Tid">[System.Int64]Transaction identifier, see Development Handbook, chapter 10 TIDs. Type: NUMERIC Length: 38 decimal digits.</param>
        /// <param name="ImplAlias">[System.String]Selection by ENUM by thTo,twTo. Cannot be NULL.  Key to Client side Enums. Type: CHAR Length: 18.</param>
        /// <param name="SvExternalCode">[System.String]Selection by ENUM by thTo,twTo. Cannot be NULL.  Key to Client side Enums. Type: CHAR Length: 32.</param>
        /// <param name="NlTidStateId">[System.Int32]For retrieving by primary key. Type: NUMERIC Length: 38 decimal digits.</param>
        /// <param name="NjTidStateSid">[System.Int64]For retrieving by primary key. Type: NUMERIC Length: 38 decimal digits.</param>
        /// <returns>Type WSProcedureResultset</returns>
        /// <exception cref="Weltetra.WSFramework.Exceptions.WSDataContextParameterMappingException" />
        [DbProcedure(SchemaName = "SST", ProcedureName = "SG_C_TID_STATE_M")]
        public WSProcedureResultset SG_C_TID_STATE_M(
                [DbParameter("OPER", typeof(global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes.IBlockDBFWGeneratedProcedureMTechnicalModesPropertyInterface.IOper), true, ParameterDirection.Input)] Nullable<System.Char> Oper
                , [DbParameter("FLAGS_M", typeof(global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes.IBlockDBFWGeneratedProcedureMTechnicalModesPropertyInterface.IFlagsM), true, ParameterDirection.Input)] string FlagsM
                , [DbParameter("TH_FROM", typeof(global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes.IBlockDBFWHistoricalTableBusinessTimesPropertyInterface.IThFrom), true, ParameterDirection.Input)] Nullable<System.DateTime> ThFrom
                , [DbParameter("TH_TO", typeof(global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes.IBlockDBFWHistoricalTableBusinessTimesPropertyInterface.IThTo), true, ParameterDirection.Input)] Nullable<System.DateTime> ThTo
                , [DbParameter("IID", typeof(global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes.IBlockDBFWHistoricalTableIIDPropertyInterface.IIid), true, ParameterDirection.Output)] out Nullable<System.Int64> Iid
                , [DbParameter("ERROR", typeof(global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes.IDBFWStandardProcedureErrorHandlingPropertyInterface.IError), true, ParameterDirection.Output)] out Nullable<System.Int32> Error
                , [DbParameter("PARAMS", typeof(global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes.IDBFWStandardProcedureErrorHandlingPropertyInterface.IParams), true, ParameterDirection.Output)] out string Params
                , [DbParameter("DEBUG", typeof(global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes.IDBFWStandardProcedureErrorHandlingPropertyInterface.IDebug), true, ParameterDirection.Output)] out string Debug
                , [DbParameter("SV_CALLID", typeof(Components.Weltetra.WSFramework.NG.DataInterfaces.StandardObjectTypes.IBlockDBNGStandardProcedureTIDAttributesPropertyInterface.ISvCallid), true, ParameterDirection.Input)] string SvCallid
                , [DbParameter("TID", typeof(Components.Weltetra.WSFramework.NG.DataInterfaces.StandardObjectTypes.IBlockDBNGStandardProcedureTIDAttributesPropertyInterface.ITid), true, ParameterDirection.Input)] Nullable<System.Int64> Tid
                , [DbParameter("IMPL_ALIAS", typeof(Components.Weltetra.WSFramework.NG.DataInterfaces.StandardObjectTypes.IDBNGEnumPropertyInterface.IImplAlias), true, ParameterDirection.Input)] string ImplAlias
                , [DbParameter("SV_EXTERNAL_CODE", typeof(Components.Weltetra.WSFramework.NG.DataInterfaces.StandardObjectTypes.IDBNGEnumPropertyInterface.ISvExternalCode), true, ParameterDirection.Input)] string SvExternalCode
                , [DbParameter("NL_TID_STATE_ID", typeof(Components.Weltetra.WSFramework.NG.DataInterfaces.SST.ICTidStatePropertyInterface.INlTidStateId), true, ParameterDirection.InputOutput)] ref Nullable<System.Int32> NlTidStateId
                , [DbParameter("NJ_TID_STATE_SID", typeof(Components.Weltetra.WSFramework.NG.DataInterfaces.SST.ICTidStatePropertyInterface.INjTidStateSid), true, ParameterDirection.InputOutput)] ref Nullable<System.Int64> NjTidStateSid
                )
        {
            // The out parameters are nulled first so that C# allows them to be passed as plain
            // values in the next call. The procedure's outputs, including IID, come back only
            // through the returned result set.
            Iid = null;
            Error = null;
            Params = null;
            Debug = null;

            // The MethodInfo lets ExecuteProcedure bind each argument to the DbParameter attribute
            // at the same position. Reordering the arguments below without reordering the
            // signature would send values to the wrong procedure parameters.
            MethodInfo currMethMi = MethodBase.GetCurrentMethod() as MethodInfo;

            // Iid, Error, Params and Debug are passed as their null placeholders. Any value the
            // procedure produces for them is available only through the result set.
            WSProcedureResultset res = ExecuteProcedure(currMethMi, Oper, FlagsM, ThFrom, ThTo, Iid, Error, Params, Debug, SvCallid, Tid, ImplAlias, SvExternalCode, NlTidStateId, NjTidStateSid);
            return res;
        }

        #endregion

        #region Method InsertTAsyncJobSST

        /// <summary>
        /// Entity insert method for TAsyncJobSST
        /// </summary>
        /// <param name="instance">[Weltetra.WSFramework.Entity.TAsyncJobEntity]instance to insert</param>
        /// <returns>void</returns>
        internal void InsertTAsyncJobSST(TAsyncJobSST instance)
        {
            // Every SCUD operation is rejected here because the switch has only a default branch.
            // Adding a case is the only way to allow an insert of TAsyncJobSST.
            switch (instance.SCUDOperation) { default: throw new InvalidOperationException("Operation " + instance.SCUDOperation + " is forbidden on TAsyncJobSST"); }
        }
	#endregion

        #region Method UpdateTAsyncJobSST

        /// <summary>
        /// Entity update method for TAsyncJobSST
        /// </summary>
        /// <param name="instance">[Weltetra.WSFramework.Entity.TAsyncJobEntity]instance to update</param>
        /// <returns>void</returns>
        internal void UpdateTAsyncJobSST(TAsyncJobSST instance)
        {
            // As with the insert, every SCUD operation falls to the default branch and throws, so
            // TAsyncJobSST cannot be updated through this context.
            switch (instance.SCUDOperation) { default: throw new InvalidOperationException("Operation " + instance.SCUDOperation + " is forbidden on TAsyncJobSST"); }
        }
	#endregion

        #region Method DeleteTAsyncJobSST

        /// <summary>
        /// Entity delete method for TAsyncJobSST
        /// </summary>
        /// <param name="instance">[Weltetra.WSFramework.Entity.TAsyncJobEntity]instance to delete</param>
        /// <returns>void</returns>
        internal void DeleteTAsyncJobSST(TAsyncJobSST instance)
        {
            // Every delete request on TAsyncJobSST throws, whatever its SCUDOperation value.
            switch (instance.SCUDOperation) { default: throw new InvalidOperationException("Operation " + instance.SCUDOperation + " is forbidden on TAsyncJobSST"); }
        }
	#endregion

        #region Method InsertTConfigSST

        /// <summary>
        /// Entity insert method for TConfigSST
        /// </summary>
        /// <param name="instance">[Weltetra.WSFramework.Entity.TConfigEntity]instance to insert</param>
        /// <returns>void</returns>
        internal void InsertTConfigSST(TConfigSST instance)
        {
            // TConfigSST accepts no insert. The default branch throws for every SCUDOperation.
            switch (instance.SCUDOperation) { default: throw new InvalidOperationException("Operation " + instance.SCUDOperation + " is forbidden on TConfigSST"); }
        }
	#endregion

        #region Method UpdateTConfigSST

        /// <summary>
        /// Entity update method for TConfigSST
        /// </summary>
        /// <param name="instance">[Weltetra.WSFramework.Entity.TConfigEntity]instance to update</param>
        /// <returns>void</returns>
        internal void UpdateTConfigSST(TConfigSST instance)
        {
            // TConfigSST accepts no update. The default branch throws for every SCUDOperation.
            switch (instance.SCUDOperation) { default: throw new InvalidOperationException("Operation " + instance.SCUDOperation + " is forbidden on TConfigSST"); }
        }
	#endregion

        #region Method DeleteTConfigSST

        /// <summary>
        /// Entity delete method for TConfigSST
        /// </summary>
        /// <param name="instance">[Weltetra.WSFramework.Entity.TConfigEntity]instance to delete</param>
        /// <returns>void</returns>
        internal void DeleteTConfigSST(TConfigSST instance)
        {
            // TConfigSST accepts no delete. The default branch throws for every SCUDOperation.
            switch (instance.SCUDOperation) { default: throw new InvalidOperationException("Operation " + instance.SCUDOperation + " is forbidden on TConfigSST"); }
        }
	#endregion

        #region Method InsertTOperSST

        /// <summary>
        /// Entity insert method for TOperSST
        /// </summary>
        /// <param name="instance">[Weltetra.WSFramework.Entity.TOperEntity]instance to insert</param>
        /// <returns>void</returns>
        internal void InsertTOperSST(TOperSST instance)
        {
            // Both accepted insert modes go through the same procedure call. AfterInsert runs only
            // if callSgTOperMSST returns normally. Any other SCUDOperation throws before the
            // database is touched.
            switch (instance.SCUDOperation)
            {
                // The ordering matters here. The entity's post-insert hook must follow the call so
                // that it sees the values the call wrote back onto the instance.
                case CUDOperationsEnum.BeforeInsertSvoKeys: callSgTOperMSST(instance); instance.AfterInsert(); break;
                case CUDOperationsEnum.BeforeInsert: callSgTOperMSST(instance); instance.AfterInsert(); break;
                default: throw new InvalidOperationException("Operation " + instance.SCUDOperation + " is forbidden on TOperSST");
            }
        }
	#endregion

        #region Method UpdateTOperSST

        /// <summary>
        /// Entity update method for TOperSST
        /// </summary>
        /// <param name="instance">[Weltetra.WSFramework.Entity.TOperEntity]instance to update</param>
        /// <returns>void</returns>
        internal void UpdateTOperSST(TOperSST instance)
        {
            // Four update modes share one procedure call, and AfterUpdate follows only when that
            // call returns. Any mode not listed here throws an InvalidOperationException.
            switch (instance.SCUDOperation)
            {
                case CUDOperationsEnum.BeforePhysicalUpdate: callSgTOperMSST(instance); instance.AfterUpdate(); break;
                case CUDOperationsEnum.BeforePhysicalUpdateSvoKeys: callSgTOperMSST(instance); instance.AfterUpdate(); break;
                case CUDOperationsEnum.BeforeUpdateChangeHistory: callSgTOperMSST(instance); instance.AfterUpdate(); break;
                case CUDOperationsEnum.BeforeUpdateSvoKeys: callSgTOperMSST(instance); instance.AfterUpdate(); break;
                default: throw new InvalidOperationException("Operation " + instance.SCUDOperation + " is forbidden on TOperSST");
            }
        }
	#endregion

        #region Method DeleteTOperSST

        /// <summary>
        /// Entity delete method for TOperSST
        /// </summary>
        /// <param name="instance">[Weltetra.WSFramework.Entity.TOperEntity]instance to delete</param>
        /// <returns>void</returns>
        internal void DeleteTOperSST(TOperSST instance)
        {
            // Three delete modes share one procedure call, and AfterDelete follows only when that
            // call returns. Any mode not listed here throws an InvalidOperationException.
            switch (instance.SCUDOperation)
            {
                case CUDOperationsEnum.BeforeDelete: callSgTOperMSST(instance); instance.AfterDelete(); break;
                case CUDOperationsEnum.BeforeDeleteChangeHistory: callSgTOperMSST(instance); instance.AfterDelete(); break;
                case CUDOperationsEnum.BeforeDeletePhysical: callSgTOperMSST(instance); instance.AfterDelete(); break;
                default: throw new InvalidOperationException("Operation " + instance.SCUDOperation + " is forbidden on TOperSST");
            }
        }
	#endregion

        #region Method callSgTOperSSST

        /// <summary>
        /// Initial SVO method to SSST Call to procedure SG_T_OPER_S
        /// </summary>
        /// <param name="instance">[Weltetra.WSFramework.Entity.OperEntity]instance to call procedure from</param>
        /// <returns>IList&lt;TOperSST&gt;</returns>
        public IList<TOperSST> callSgTOperSSST(TOperSST instance)
        {
            Nullable<int> error = null;
            string params_ = null;
            string debug = null;
            // The keys are sent as null unless the entity marks them as specified. The procedure
            // can return new values through these InputOutput parameters.
            Nullable<int> nlOperId = instance.NlOperIdSpecified ? instance.NlOperId : (Nullable<int>)null;
            Nullable<long> njOperSid = instance.NjOperSidSpecified ? instance.NjOperSid : (Nullable<long>)null;
            try
            {
                // Only fields flagged as specified are passed as inputs. Any other field reaches
                // SG_T_OPER_S as null.
                using (WSProcedureResultset res = SG_T_OPER_S(
                         instance.FlagsSSpecified ? instance.FlagsS : null
                         , instance.HistoricalSpecified ? instance.Historical : (Nullable<int>)null
                         , instance.PlacelockSpecified ? instance.Placelock : (Nullable<int>)null
                         , out error
                         , out params_
                         , out debug
                         , instance.SvCallidSpecified ? instance.SvCallid : null
                         , instance.TidSpecified ? instance.Tid : (Nullable<long>)null
                         , instance.ThWhenSpecified ? instance.ThWhen : (Nullable<DateTime>)null
                         , instance.TwWhenSpecified ? instance.TwWhen : (Nullable<DateTime>)null
                         , ref nlOperId
                         , ref njOperSid
                         , instance.UvOperNameSpecified ? instance.UvOperName : null
                         ))
                {
                    // The indexes follow the SG_T_OPER_S signature. Here 3 is ERROR, 4 is PARAMS,
                    // 5 is DEBUG, 10 is NL_OPER_ID and 11 is NJ_OPER_SID. Index 12, UV_OPER_NAME,
                    // is input only and is not read back.
                    error = (Nullable<int>)res.GetParameterValue(3);
                    params_ = (string)res.GetParameterValue(4);
                    debug = (string)res.GetParameterValue(5);
                    nlOperId = (Nullable<int>)res.GetParameterValue(10);
                    njOperSid = (Nullable<long>)res.GetParameterValue(11);
                    // The returned keys are copied to the instance before the error check, so they
                    // are present even if that check raises.
                    instance.NlOperId = nlOperId;
                    instance.NjOperSid = njOperSid;
                    DbDriver.CheckSQLException(res);
                    // The rows are read inside the using block, before the result set is disposed.
                    return res.ReadNextResult<TOperSST>();
                }
            }
            catch (Exception e)
            {
                // If the driver's exception check returns instead of throwing, the method returns
                // null rather than a list. Callers must handle a null result as well as an empty
                // one.
                DbDriver.CheckSQLException(e);
                return null;
            }
        }
	#endregion

        #region CodeItemFolderInfo Function SG_T_OPER_S

        /// <summary>
        /// Creates entity(ies) from result set of procedure SG_T_OPER_S.
        /// </summary>
        /// <param name="FlagsS">[System.String]Indicates whether Element is used within WHERE statement. -1 = yes, null = no - Client side.</param>
        /// <param name="Historical">[System.Int32]Indicates whether Element is used within WHERE statement. -1 = yes, null = no - Server side.</param>
        /// <param name="Placelock">[System.Int32]Indicates whether Element is used within WHERE statement. -1 = yes, null = no - Business logic - via procedure.</param>
        /// <param name="Error">[System.Int32]Indicates whether Element is used within WHERE statement. -1 = yes, null = no - Business logic - via SQL.</param>
        /// <param name="Params">[System.String]Indicates whether Element is used within WHERE statement. -1 = yes, null = no - Business logic - via Advisor.</param>
        /// <param name="Debug">[System.String]Indicates whether Element is used within WHERE statement. -1 = yes, null = no - Business logic - via Job.</param>
        /// <param name="SvCallid">[System.String]Identification of a call from client. Identifications of  two calls are guaranteed unique in ShortTime if their BegAt values differ by at least  2 seconds Type: MAX Length: 255.</param>
        /// <param name="Tid">[System.Int64]Transaction identifier, see Development Handbook, chapter 10 TIDs. Type: NUMERIC Length: 38 decimal digits.</param>
        /// <param name="ThWhen">[System.Nullable`1[[System.DateTime]]]Cannot be NULL. OptimistLock column. Type: NUMERIC Length: 38 decimal digits.</param>
        /// <param name="TwWhen">[System.Nullable`1[[System.DateTime]]]Cannot be NULL. OptimistLock column. Type: NUMERIC Length: 38 decimal digits.</param>
        /// <param name="NlOperId">[System.Int32]For retrieving by primary key. Type: NUMERIC Length: 38 decimal digits.</param>
        /// <param name="NjOperSid">[System.Int64]For retrieving by primary key. Type: NUMERIC Length: 38 decimal digits.</param>
        /// <param name="UvOperName">[System.String]Type: MAX Length: 255.</param>
        /// <returns>Type WSProcedureResultset</returns>
        /// <exception cref="Weltetra.WSFramework.Exceptions.WSDataContextParameterMappingException" />
        [DbProcedure(SchemaName = "SST", ProcedureName = "SG_T_OPER_S")]
        [DbResult(typeof(TOperSST))]
        public WSProcedureResultset SG_T_OPER_S(
                [DbParameter("FLAGS_S", typeof(global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes.IBlockDBFWGeneratedProcedureSTechnicalModesPropertyInterface.IFlagsS), true, ParameterDirection.Input)] string FlagsS
                , [DbParameter("HISTORICAL", typeof(global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes.IBlockDBFWGeneratedProcedureSTechnicalModesPropertyInterface.IHistorical), true, ParameterDirection.Input)] Nullable<System.Int32> Historical
                , [DbParameter("PLACELOCK", typeof(global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes.IBlockDBFWGeneratedProcedureSTechnicalModesPropertyInterface.IPlacelock), true, ParameterDirection.Input)] Nullable<System.Int32> Placelock
                , [DbParameter("ERROR", typeof(global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes.IBlockDBFWStandardProcedureErrorHandlingPropertyInterface.IError), true, ParameterDirection.Output)] out Nullable<System.Int32> Error
                , [DbParameter("PARAMS", typeof(global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes.IBlockDBFWStandardProcedureErrorHandlingPropertyInterface.IParams), true, ParameterDirection.Output)] out string Params
                , [DbParameter("DEBUG", typeof(global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes.IBlockDBFWStandardProcedureErrorHandlingPropertyInterface.IDebug), true, ParameterDirection.Output)] out string Debug
                , [DbParameter("SV_CALLID", typeof(Components.Weltetra.WSFramework.NG.DataInterfaces.StandardObjectTypes.IBlockDBNGStandardProcedureTIDAttributesPropertyInterface.ISvCallid), true, ParameterDirection.Input)] string SvCallid
                , [DbParameter("TID", typeof(Components.Weltetra.WSFramework.NG.DataInterfaces.StandardObjectTypes.IBlockDBNGStandardProcedureTIDAttributesPropertyInterface.ITid), true, ParameterDirection.Input)] Nullable<System.Int64> Tid
                , [DbParameter("TH_WHEN", typeof(Components.Weltetra.WSFramework.NG.DataInterfaces.StandardObjectTypes.IBlockDBNGStandardProcedureTimeSearchAttributesPropertyInterface.IThWhen), true, ParameterDirection.Input)] Nullable<DateTime> ThWhen
                , [DbParameter("TW_WHEN", typeof(Components.Weltetra.WSFramework.NG.DataInterfaces.StandardObjectTypes.IBlockDBNGStandardProcedureTimeSearchAttributesPropertyInterface.ITwWhen), true, ParameterDirection.Input)] Nullable<DateTime> TwWhen
                , [DbParameter("NL_OPER_ID", typeof(Components.Weltetra.WSFramework.NG.DataInterfaces.SST.ITOperPropertyInterface.INlOperId), true, ParameterDirection.InputOutput)] ref Nullable<System.Int32> NlOperId
                , [DbParameter("NJ_OPER_SID", typeof(Components.Weltetra.WSFramework.NG.DataInterfaces.SST.ITOperPropertyInterface.INjOperSid), true, ParameterDirection.InputOutput)] ref Nullable<System.Int64> NjOperSid
                , [DbParameter("UV_OPER_NAME", typeof(Components.Weltetra.WSFramework.NG.DataInterfaces.SST.ITOperPropertyInterface.IUvOperName), true, ParameterDirection.Input)] string UvOperName
                )
        {
            // The out parameters are nulled only to satisfy C# definite assignment before they are
            // passed on. The procedure's outputs are read back from the result set by position.
            Error = null;
            Params = null;
            Debug = null;

            // The argument order below must mirror the declared parameter order, because
            // ExecuteProcedure pairs values with the DbParameter attributes of this MethodInfo.
            MethodInfo currMethMi = MethodBase.GetCurrentMethod() as MethodInfo;

            WSProcedureResultset res = ExecuteProcedure(currMethMi, FlagsS, Historical, Placelock, Error, Params, Debug, SvCallid, Tid, ThWhen, TwWhen, NlOperId, NjOperSid, UvOperName);
            return res;
        }
	#endregion

        #endregion
    }
}
