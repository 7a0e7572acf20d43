/*
 * Runs stored procedures of the SST schema through this partial data context, and refuses insert,
 * update and delete on three SST entity types. Request-object wrappers copy each field only when
 * its Specified flag is set and pass null otherwise. They then call a simple-parameter wrapper,
 * which calls a method carrying the DbProcedure and DbParameter attributes. That attributed method
 * hands its own MethodInfo and a positional argument array to ExecuteProcedure. The wrapper reads
 * outputs back from the returned result by position, disposes it, and sends both the result and
 * any caught exception to DbDriver.CheckSQLException. The generated insert, update and delete
 * stubs for the scheduled-job, synch-point and proc-call types each throw
 * InvalidOperationException.
 */
using System;


using System.Data;

using System.Linq;

using System.Data.SqlClient;

using System.Reflection;

using Weltetra.WSFramework;

using Weltetra.WSFramework.Attributes;

using Weltetra.WSFramework.Entity;

using Weltetra.WSFramework.Transaction;

using Weltetra.WSFramework.Interface;

using Weltetra.Component.Interfaces;



namespace Components.Weltetra.WSFramework.NG.DataClasses

{
    /// <summary>

    /// This class has following methods for Custom Logic of DBFW Procedures:

    ///     - void callSgT{procedure_name}(entity_name instance);

    /// </summary>

    public partial class WeltetraWSFrameworkNGDataContext : WSDataContext

    {

        /// <summary>

        /// Stub function for automatic SST.SG_T_OPER_M call.

        /// </summary>

        public void callSgTOperMSST(TOperSST instance)

        {

            // Receives the procedure's @IID output, read from slot 4 of the result; it stays null
            // if the call fails before that read.
            long? Iid = null;

            // Error, Params and Debug take the three error-handling outputs from slots 5 to 7;
            // nothing further in this method reads them.
            int? Error = null;

            string Params = null;

            string Debug = null;

            // Declared before the try because they are passed by ref as InputOutput parameters.
            // The instance's value goes in only when its Specified flag is set, otherwise null,
            // and the returned value later replaces it.
            int? NlOperId   = instance.NlOperIdSpecified ? instance.NlOperId : null;

            long? NjOperSid = instance.NjOperSidSpecified ? instance.NjOperSid : null;



            try

            {

                // Each input follows the Specified pattern: a property holding a value with its
                // flag false is still sent as null. For example, Oper = 'U' with OperSpecified
                // false reaches @OPER as null.
                char? Oper            = instance.OperSpecified ? instance.Oper : null;

                string FlagsM         = instance.FlagsMSpecified ? instance.FlagsM : null;

                DateTime? ThFrom      = instance.ThFromSpecified ? instance.ThFrom : null;

                DateTime? ThTo        = instance.ThToSpecified ? instance.ThTo : null;

                string SvCallid       = instance.SvCallidSpecified ? instance.SvCallid : null;

                long? Tid             = instance.TidSpecified ? instance.Tid : null;

                string UvOperName     = instance.UvOperNameSpecified ? instance.UvOperName : null;



                // The out variables filled by this call are only the nulls that SG_T_OPER_M
                // assigns, and the ref variables come back unchanged, so the real outputs must be
                // read from the result below. The using block disposes the result even when a read
                // or the check throws.
                using (var result = SG_T_OPER_M(Oper, FlagsM, ThFrom, ThTo, out Iid, out Error, out Params, out Debug, SvCallid, Tid, ref NlOperId, ref NjOperSid, UvOperName))

                {

                    // The indices follow the array order built in SG_T_OPER_M: 0 Oper, 1 FlagsM, 2
                    // ThFrom, 3 ThTo, 4 Iid, 5 Error, 6 Params, 7 Debug, 8 SvCallid, 9 Tid, 10
                    // NlOperId, 11 NjOperSid, 12 UvOperName. Reordering that array or the method's
                    // parameters shifts every index here.
                    Iid = (long?)result.GetParameterValue(4);

                    Error = (int?)result.GetParameterValue(5);

                    Params = (string)result.GetParameterValue(6);

                    Debug = (string)result.GetParameterValue(7);

                    // Slots 10 and 11 hold the InputOutput values after execution. Example:
                    // NlOperId sent as 7 and returned as 7 keeps the instance at 7, while a
                    // returned null clears it.
                    NlOperId = (int?)result.GetParameterValue(10);

                    NjOperSid = (long?)result.GetParameterValue(11);



                    // The write-back is unconditional, so a null output overwrites whatever the
                    // instance held for Iid, NlOperId or NjOperSid.
                    instance.Iid = Iid;

                    instance.NlOperId = NlOperId;

                    instance.NjOperSid = NjOperSid;

                    // The result is checked only after the outputs are copied to the instance, so
                    // the copy happens before any exception this check raises. Such an exception
                    // falls into the catch below.
                    DbDriver.CheckSQLException(result);

                }

            }

            catch (Exception ex)

            {

                // Catches every exception from building the arguments, executing, reading slots or
                // the check above. Whether the method then returns or throws is decided by
                // DbDriver.CheckSQLException.
                DbDriver.CheckSQLException(ex);

            }

        }



        /// <summary>

        /// call stored procedure SST.SG_T_OPER_M

        /// </summary>

        ///<param name = "Oper">@OPER CHAR(1)</param>

        ///<param name = "FlagsM">@FLAGS_M NVARCHAR(60)</param>

        ///<param name = "ThFrom">@TH_FROM DATETIME2</param>

        ///<param name = "ThTo">@TH_TO DATETIME2</param>

        ///<param name = "Iid">@IID BIGINT</param>

        ///<param name = "Error">@Error INT</param>

        ///<param name = "Params">@Params NVARCHAR(MAX)</param>

        ///<param name = "Debug">@Debug NVARCHAR(MAX)</param>

        ///<param name = "SvCallid">@SV_CALLID NVARCHAR(254)</param>

        ///<param name = "Tid">@TID BIGINT</param>

        ///<param name = "NlOperId">@NL_OPER_ID INT OUTPUT</param>

        ///<param name = "NjOperSid">@NJ_OPER_SID BIGINT OUTPUT</param>

        ///<param name = "UvOperName">@UV_OPER_NAME NVARCHAR(100)</param>

        [DbProcedure(SchemaName = "SST", ProcedureName = "SG_T_OPER_M")]

        public WSProcedureResultset SG_T_OPER_M([DbParameter("OPER", typeof(global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes.IBlockDBFWGeneratedProcedureMTechnicalModesPropertyInterface.IOper), true, ParameterDirection.Input)]char? Oper, [DbParameter("FLAGS_M", typeof(global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes.IBlockDBFWGeneratedProcedureMTechnicalModesPropertyInterface.IFlagsM), true, ParameterDirection.Input)]string FlagsM, [DbParameter("TH_FROM", typeof(global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes.IBlockDBFWHistoricalTableBusinessTimesPropertyInterface.IThFrom), true, ParameterDirection.Input)]DateTime? ThFrom, [DbParameter("TH_TO", typeof(global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes.IBlockDBFWHistoricalTableBusinessTimesPropertyInterface.IThTo), true, ParameterDirection.Input)]DateTime? ThTo, [DbParameter("IID", typeof(global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes.IBlockDBFWHistoricalTableIIDPropertyInterface.IIid), true, ParameterDirection.Output)]out long? Iid, [DbParameter("ERROR", typeof(global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes.IDBFWStandardProcedureErrorHandlingPropertyInterface.IError), true, ParameterDirection.Output)]out int? Error, [DbParameter("PARAMS", typeof(global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes.IDBFWStandardProcedureErrorHandlingPropertyInterface.IParams), true, ParameterDirection.Output)]out string Params, [DbParameter("DEBUG", typeof(global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes.IDBFWStandardProcedureErrorHandlingPropertyInterface.IDebug), true, ParameterDirection.Output)]out string Debug, [DbParameter("SV_CALLID", typeof(Components.Weltetra.WSFramework.NG.DataInterfaces.StandardObjectTypes.IBlockDBNGStandardProcedureTIDAttributesPropertyInterface.ISvCallid), true, ParameterDirection.Input)]string SvCallid, [DbParameter("TID", typeof(Components.Weltetra.WSFramework.NG.DataInterfaces.StandardObjectTypes.IBlockDBNGStandardProcedureTIDAttributesPropertyInterface.ITid), true, ParameterDirection.Input)]long? Tid, [DbParameter("NL_OPER_ID", typeof(Components.Weltetra.WSFramework.NG.DataInterfaces.SST.ITOperPropertyInterface.INlOperId), true, ParameterDirection.InputOutput)]ref int? NlOperId, [DbParameter("NJ_OPER_SID", typeof(Components.Weltetra.WSFramework.NG.DataInterfaces.SST.ITOperPropertyInterface.INjOperSid), true, ParameterDirection.InputOutput)]ref long? NjOperSid, [DbParameter("UV_OPER_NAME", typeof(Components.Weltetra.WSFramework.NG.DataInterfaces.SST.ITOperPropertyInterface.IUvOperName), true, ParameterDirection.Input)]string UvOperName)

        {

            // C# requires each out parameter to be assigned before return. Because of these nulls,
            // the array below carries null in the four output slots, while the ref slots carry the
            // caller's input values.
            Iid = null;

            Error = null;

            Params = null;

            Debug = null;

            // GetCurrentMethod returns a MethodBase; the cast holds because this is an ordinary
            // method. It exposes the DbProcedure attribute naming SST.SG_T_OPER_M and each
            // parameter's DbParameter name, type and direction.
            MethodInfo currentMethod = (MethodInfo)MethodInfo.GetCurrentMethod();

            // The array is positional and must list the values in exactly the declared parameter
            // order. Callers such as callSgTOperMSST rely on these same positions when they call
            // GetParameterValue.
            object[] parameters = new object[] { Oper, FlagsM, ThFrom, ThTo, Iid, Error, Params, Debug, SvCallid, Tid, NlOperId, NjOperSid, UvOperName };

            // The returned WSProcedureResultset is disposable; callers here wrap it in using and
            // read its outputs before disposal.
            return ExecuteProcedure(currentMethod, parameters);

        }



        #region SST_NG:CustomProcedureDeclaration

        /// <summary>

        /// Stub function for automatic SST.T_SCHEDULED_JOB[support=insert] call from

        /// generated LinqToSql framework methods for basic SCUD procedures.

        /// </summary>

        internal void InsertTScheduledJobSST(TScheduledJobSST instance)

        {

            // The SCUD operation value ends up only in the exception message; nothing reaches the
            // database.
            var operation = instance.SCUDOperation;

            // Every call throws, so inserting a TScheduledJobSST through the generated framework
            // methods always fails with the operation named in the message.
            throw new InvalidOperationException($"Operation {instance.SCUDOperation} is forbidden on TScheduledJobSST");

        }



        

        /// <summary>

        /// Stub function for automatic SST.T_SCHEDULED_JOB[support=update] call from

        /// generated LinqToSql framework methods for basic SCUD procedures.

        /// </summary>

        internal void UpdateTScheduledJobSST(TScheduledJobSST instance)

        {

            var operation = instance.SCUDOperation;

            // Update of TScheduledJobSST is refused in the same way: it always throws before any
            // database work.
            throw new InvalidOperationException($"Operation {instance.SCUDOperation} is forbidden on TScheduledJobSST");

        }



        

        /// <summary>

        /// Stub function for automatic SST.T_SCHEDULED_JOB[support=delete] call from

        /// generated LinqToSql framework methods for basic SCUD procedures.

        /// </summary>

        internal void DeleteTScheduledJobSST(TScheduledJobSST instance)

        {

            var operation = instance.SCUDOperation;

            // Delete of TScheduledJobSST always throws, so of the three operations stubbed here
            // for this type, none can pass through this context.
            throw new InvalidOperationException($"Operation {instance.SCUDOperation} is forbidden on TScheduledJobSST");

        }



        

        /// <summary>

        /// Stub function for automatic SST.T_SYNCH_POINT[support=insert] call from

        /// generated LinqToSql framework methods for basic SCUD procedures.

        /// </summary>

        internal void InsertTSynchPointSST(TSynchPointSST instance)

        {

            var operation = instance.SCUDOperation;

            // Insert of TSynchPointSST always throws, with SCUDOperation interpolated into the
            // message.
            throw new InvalidOperationException($"Operation {instance.SCUDOperation} is forbidden on TSynchPointSST");

        }



        

        /// <summary>

        /// Stub function for automatic SST.T_SYNCH_POINT[support=update] call from

        /// generated LinqToSql framework methods for basic SCUD procedures.

        /// </summary>

        internal void UpdateTSynchPointSST(TSynchPointSST instance)

        {

            var operation = instance.SCUDOperation;

            // Update of TSynchPointSST always throws InvalidOperationException.
            throw new InvalidOperationException($"Operation {instance.SCUDOperation} is forbidden on TSynchPointSST");

        }



        

        /// <summary>

        /// Stub function for automatic SST.T_SYNCH_POINT[support=delete] call from

        /// generated LinqToSql framework methods for basic SCUD procedures.

        /// </summary>

        internal void DeleteTSynchPointSST(TSynchPointSST instance)

        {

            var operation = instance.SCUDOperation;

            // Delete of TSynchPointSST always throws, matching the insert and update stubs above.
            throw new InvalidOperationException($"Operation {instance.SCUDOperation} is forbidden on TSynchPointSST");

        }



        

        /// <summary>

        /// Stub function for automatic SST.TL_PROC_CALL[support=insert] call from

        /// generated LinqToSql framework methods for basic SCUD procedures.

        /// </summary>

        internal void InsertTlProcCallSST(TlProcCallSST instance)

        {

            var operation = instance.SCUDOperation;

            // Insert of TlProcCallSST always throws; the message names the requested operation.
            throw new InvalidOperationException($"Operation {instance.SCUDOperation} is forbidden on TlProcCallSST");

        }



        

        /// <summary>

        /// Stub function for automatic SST.TL_PROC_CALL[support=update] call from

        /// generated LinqToSql framework methods for basic SCUD procedures.

        /// </summary>

        internal void UpdateTlProcCallSST(TlProcCallSST instance)

        {

            var operation = instance.SCUDOperation;

            // Update of TlProcCallSST always throws InvalidOperationException.
            throw new InvalidOperationException($"Operation {instance.SCUDOperation} is forbidden on TlProcCallSST");

        }



        

        /// <summary>

        /// Stub function for automatic SST.TL_PROC_CALL[support=delete] call from

        /// generated LinqToSql framework methods for basic SCUD procedures.

        /// </summary>

        internal void DeleteTlProcCallSST(TlProcCallSST instance)

        {

            var operation = instance.SCUDOperation;

            // Delete of TlProcCallSST always throws, completing the refusal of all three
            // operations for this type.
            throw new InvalidOperationException($"Operation {instance.SCUDOperation} is forbidden on TlProcCallSST");

        }

        #endregion SST_NG:CustomProcedureDeclaration



        #region SST_NG:CustomProcedures

        /// <summary>

        /// procedure SpCreateLobFromFile stub - explicit procedure type.

        /// <param name="request"></param>

        /// </summary>

        public void SpCreateLobFromFileSST(TCreateLobSST request)

        {

            // Receives the @UV_LOB_REF output from the simple overload.
            string UvLobRef = null;

            // Each request field is forwarded only when its Specified flag is set; otherwise the
            // procedure gets null for it.
            var SvLobStorage = request.SvLobStorageSpecified ? request.SvLobStorage : null;

            var UvLobFilePath = request.UvLobFilePathSpecified ? request.UvLobFilePath : null;

            var UvContentType = request.UvContentTypeSpecified ? request.UvContentType : null;

            var NjSize = request.NjSizeSpecified ? request.NjSize : null;



            // Delegates to the simple-parameter overload, which handles execution, output reading
            // and error checking.
            SpCreateLobFromFileSST(SvLobStorage,UvLobFilePath,UvContentType,NjSize, out UvLobRef);



            var responseUvLobRef = UvLobRef;

            // request.UvLobRef is overwritten only by a non-null reference, so a value already on
            // the request survives when the procedure returns none.
            if (responseUvLobRef != null)

            {

            request.UvLobRef = responseUvLobRef;

            }

        }

        

        /// <summary>

        /// procedure SpCreateLobFromFile stub - simple parameters.

        /// <param name="SvLobStorage">"@SV_LOB_STORAGE NVARCHAR(50)</param>

        /// <param name="UvLobFilePath">"@UV_LOB_FILE_PATH NVARCHAR(260)</param>

        /// <param name="UvContentType">"@UV_CONTENT_TYPE NVARCHAR(100)</param>

        /// <param name="NjSize">"@NJ_SIZE BIGINT</param>

        /// <param name="UvLobRef">@UV_LOB_REF NVARCHAR(60) OUTPUT</param>

        /// </summary>

        public void SpCreateLobFromFileSST(string SvLobStorage,string UvLobFilePath,string UvContentType,long? NjSize, out string UvLobRef)

        {

            // The error-handling outputs are read from slots 0 to 2 but not passed back to the
            // caller.
            int? Error = null;

            string Params = null;

            string Debug = null;

            // Assigned first because C# requires the out parameter to be set on every path,
            // including the one where the catch below swallows an error.
            UvLobRef = null;



            try

            {

                // The out values this call fills are the nulls set inside SP_CREATE_LOB_FROM_FILE,
                // not database outputs.
                using (var result = SP_CREATE_LOB_FROM_FILE(out Error, out Params, out Debug, SvLobStorage,UvLobFilePath,UvContentType,NjSize, out UvLobRef))

                {

                    // Slots follow the array in SP_CREATE_LOB_FROM_FILE: 0 Error, 1 Params, 2
                    // Debug, 3 SvLobStorage, 4 UvLobFilePath, 5 UvContentType, 6 NjSize, 7
                    // UvLobRef.
                    Error = (int?)result.GetParameterValue(0);

                    Params = (string)result.GetParameterValue(1);

                    Debug = (string)result.GetParameterValue(2);

                    // Slot 7 is the only data output here. It is copied to the out parameter
                    // before the check below, so it is set even when the check raises.
                    UvLobRef = (string)result.GetParameterValue(7);



                    

                    // Called after every output read, so any exception it raises is handled by the
                    // catch below.
                    DbDriver.CheckSQLException(result);

                }

            }

            catch (Exception ex)

            {

                // Any failure inside the try, including one raised by the check above, is passed
                // here. Whether it propagates depends on DbDriver.CheckSQLException.
                DbDriver.CheckSQLException(ex);

            }

        }



        /// <summary>

        /// procedure SP_CREATE_LOB_FROM_FILE

        /// <param name="Error">@Error INT</param>

        /// <param name="Params">@Params NVARCHAR(MAX)</param>

        /// <param name="Debug">@Debug NVARCHAR(MAX)</param>

        /// <param name="SvLobStorage">"@SV_LOB_STORAGE NVARCHAR(50)</param>

        /// <param name="UvLobFilePath">"@UV_LOB_FILE_PATH NVARCHAR(260)</param>

        /// <param name="UvContentType">"@UV_CONTENT_TYPE NVARCHAR(100)</param>

        /// <param name="NjSize">"@NJ_SIZE BIGINT</param>

        /// <param name="UvLobRef">@UV_LOB_REF NVARCHAR(60) OUTPUT</param>

        /// </summary>

        [DbProcedure(SchemaName = "SST", ProcedureName="SP_CREATE_LOB_FROM_FILE")]

        public WSProcedureResultset SP_CREATE_LOB_FROM_FILE([DbParameter("ERROR", typeof(global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes.IBlockDBFWStandardProcedureErrorHandlingPropertyInterface.IError), true, ParameterDirection.Output)]out int? Error, [DbParameter("PARAMS", typeof(global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes.IBlockDBFWStandardProcedureErrorHandlingPropertyInterface.IParams), true, ParameterDirection.Output)]out string Params, [DbParameter("DEBUG", typeof(global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes.IBlockDBFWStandardProcedureErrorHandlingPropertyInterface.IDebug), true, ParameterDirection.Output)]out string Debug, [DbParameter("SV_LOB_STORAGE", typeof(Components.Weltetra.WSFramework.NG.DataInterfaces.SST.ITCreateLobPropertyInterface.ISvLobStorage), true, ParameterDirection.Input)]string SvLobStorage, [DbParameter("UV_LOB_FILE_PATH", typeof(Components.Weltetra.WSFramework.NG.DataInterfaces.SST.ITCreateLobPropertyInterface.IUvLobFilePath), true, ParameterDirection.Input)]string UvLobFilePath, [DbParameter("UV_CONTENT_TYPE", typeof(Components.Weltetra.WSFramework.NG.DataInterfaces.SST.ITCreateLobPropertyInterface.IUvContentType), true, ParameterDirection.Input)]string UvContentType, [DbParameter("NJ_SIZE", typeof(Components.Weltetra.WSFramework.NG.DataInterfaces.SST.ITCreateLobPropertyInterface.INjSize), true, ParameterDirection.Input)]long? NjSize, [DbParameter("UV_LOB_REF", typeof(Components.Weltetra.WSFramework.NG.DataInterfaces.SST.ITCreateLobPropertyInterface.IUvLobRef), true, ParameterDirection.Output)]out string UvLobRef)

        {

            // Outputs are set to null so the array below holds null in slots 0, 1, 2 and 7.
            Error = null;

            Params = null;

            Debug = null;

            UvLobRef = null;

            // The MethodInfo carries the DbProcedure naming SST.SP_CREATE_LOB_FROM_FILE together
            // with the per-parameter DbParameter attributes.
            MethodInfo currentMethod = (MethodInfo)MethodInfo.GetCurrentMethod();

            // The order must stay Error, Params, Debug, then the four inputs, then UvLobRef,
            // because the wrapper reads slots 0 to 2 and 7.
            object[] parameters = new object[] {Error, Params, Debug, SvLobStorage,UvLobFilePath,UvContentType,NjSize, UvLobRef };

            return ExecuteProcedure(currentMethod, parameters);

        }



        

        /// <summary>

        /// procedure SpDeleteAsyncJob stub - explicit procedure type.

        /// <param name="request"></param>

        /// </summary>

        public void SpDeleteAsyncJobSST(TAsyncJobSST request)

        {

            // Only NjAsyncJobId is taken from the request; its other fields do not affect this
            // procedure.
            var NjAsyncJobId = request.NjAsyncJobIdSpecified ? request.NjAsyncJobId : null;



            // Nothing is written back to the request, because the procedure has no data output.
            SpDeleteAsyncJobSST(NjAsyncJobId);

        }

        

        /// <summary>

        /// procedure SpDeleteAsyncJob stub - simple parameters.

        /// <param name="NjAsyncJobId">"@NJ_ASYNC_JOB_ID BIGINT</param>

        /// </summary>

        public void SpDeleteAsyncJobSST(long? NjAsyncJobId)

        {

            int? Error = null;

            string Params = null;

            string Debug = null;



            try

            {

                // Only the three error-handling outputs come back; the job id is input only, in
                // slot 3.
                using (var result = SP_DELETE_ASYNC_JOB(out Error, out Params, out Debug, NjAsyncJobId))

                {

                    // Slots 0 to 2 match the first three entries of the array built in
                    // SP_DELETE_ASYNC_JOB.
                    Error = (int?)result.GetParameterValue(0);

                    Params = (string)result.GetParameterValue(1);

                    Debug = (string)result.GetParameterValue(2);



                    

                    // Checked inside the try, so an exception from this check goes through the
                    // catch below as well.
                    DbDriver.CheckSQLException(result);

                }

            }

            catch (Exception ex)

            {

                // Failures from execution or from the check above both end here.
                DbDriver.CheckSQLException(ex);

            }

        }



        /// <summary>

        /// procedure SP_DELETE_ASYNC_JOB

        /// <param name="Error">@Error INT</param>

        /// <param name="Params">@Params NVARCHAR(MAX)</param>

        /// <param name="Debug">@Debug NVARCHAR(MAX)</param>

        /// <param name="NjAsyncJobId">"@NJ_ASYNC_JOB_ID BIGINT</param>

        /// </summary>

        [DbProcedure(SchemaName = "SST", ProcedureName="SP_DELETE_ASYNC_JOB")]

        public WSProcedureResultset SP_DELETE_ASYNC_JOB([DbParameter("ERROR", typeof(global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes.IBlockDBFWStandardProcedureErrorHandlingPropertyInterface.IError), true, ParameterDirection.Output)]out int? Error, [DbParameter("PARAMS", typeof(global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes.IBlockDBFWStandardProcedureErrorHandlingPropertyInterface.IParams), true, ParameterDirection.Output)]out string Params, [DbParameter("DEBUG", typeof(global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes.IBlockDBFWStandardProcedureErrorHandlingPropertyInterface.IDebug), true, ParameterDirection.Output)]out string Debug, [DbParameter("NJ_ASYNC_JOB_ID", typeof(Components.Weltetra.WSFramework.NG.DataInterfaces.SST.ISpDeleteAsyncJobrequestPropertyInterface.INjAsyncJobId), true, ParameterDirection.Input)]long? NjAsyncJobId)

        {

            // The out parameters must be assigned before return, which puts nulls into the first
            // three array slots.
            Error = null;

            Params = null;

            Debug = null;

            MethodInfo currentMethod = (MethodInfo)MethodInfo.GetCurrentMethod();

            // Positional order matches the declared parameters: Error, Params, Debug,
            // NjAsyncJobId.
            object[] parameters = new object[] {Error, Params, Debug, NjAsyncJobId };

            return ExecuteProcedure(currentMethod, parameters);

        }



        

        /// <summary>

        /// procedure SpDeleteSpan stub - explicit procedure type.

        /// <param name="request"></param>

        /// </summary>

        public void SpDeleteSpanSST(TDeleteSpanSST request)

        {

            // SvCallid and Tid use the same standard parameter interfaces that SG_T_OPER_M uses
            // for @SV_CALLID and @TID.
            var SvCallid = request.SvCallidSpecified ? request.SvCallid : null;

            var Tid = request.TidSpecified ? request.Tid : null;

            var NlTableId = request.NlTableIdSpecified ? request.NlTableId : null;

            var NjIid = request.NjIidSpecified ? request.NjIid : null;



            // The request is not updated afterwards, since SP_DELETE_SPAN returns only
            // error-handling outputs.
            SpDeleteSpanSST(SvCallid,Tid,NlTableId,NjIid);

        }

        

        /// <summary>

        /// procedure SpDeleteSpan stub - simple parameters.

        /// <param name="SvCallid">"@SV_CALLID NVARCHAR(254)</param>

        /// <param name="Tid">"@TID BIGINT</param>

        /// <param name="NlTableId">"@NL_TABLE_ID INT</param>

        /// <param name="NjIid">"@NJ_IID BIGINT</param>

        /// </summary>

        public void SpDeleteSpanSST(string SvCallid,long? Tid,int? NlTableId,long? NjIid)

        {

            int? Error = null;

            string Params = null;

            string Debug = null;



            try

            {

                // Inputs fill slots 3 to 6 in the order SvCallid, Tid, NlTableId, NjIid, after the
                // three outputs.
                using (var result = SP_DELETE_SPAN(out Error, out Params, out Debug, SvCallid,Tid,NlTableId,NjIid))

                {

                    // Only slots 0 to 2 are read.
                    Error = (int?)result.GetParameterValue(0);

                    Params = (string)result.GetParameterValue(1);

                    Debug = (string)result.GetParameterValue(2);



                    

                    // A problem signalled by the result is raised here and then routed through the
                    // catch below.
                    DbDriver.CheckSQLException(result);

                }

            }

            catch (Exception ex)

            {

                // Both execution failures and the check's own exception end up in this call.
                DbDriver.CheckSQLException(ex);

            }

        }



        /// <summary>

        /// procedure SP_DELETE_SPAN

        /// <param name="Error">@Error INT</param>

        /// <param name="Params">@Params NVARCHAR(MAX)</param>

        /// <param name="Debug">@Debug NVARCHAR(MAX)</param>

        /// <param name="SvCallid">"@SV_CALLID NVARCHAR(254)</param>

        /// <param name="Tid">"@TID BIGINT</param>

        /// <param name="NlTableId">"@NL_TABLE_ID INT</param>

        /// <param name="NjIid">"@NJ_IID BIGINT</param>

        /// </summary>

        [DbProcedure(SchemaName = "SST", ProcedureName="SP_DELETE_SPAN")]

        public WSProcedureResultset SP_DELETE_SPAN([DbParameter("ERROR", typeof(global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes.IBlockDBFWStandardProcedureErrorHandlingPropertyInterface.IError), true, ParameterDirection.Output)]out int? Error, [DbParameter("PARAMS", typeof(global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes.IBlockDBFWStandardProcedureErrorHandlingPropertyInterface.IParams), true, ParameterDirection.Output)]out string Params, [DbParameter("DEBUG", typeof(global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes.IBlockDBFWStandardProcedureErrorHandlingPropertyInterface.IDebug), true, ParameterDirection.Output)]out string Debug, [DbParameter("SV_CALLID", typeof(Components.Weltetra.WSFramework.NG.DataInterfaces.StandardObjectTypes.IBlockDBNGStandardProcedureTIDAttributesPropertyInterface.ISvCallid), true, ParameterDirection.Input)]string SvCallid, [DbParameter("TID", typeof(Components.Weltetra.WSFramework.NG.DataInterfaces.StandardObjectTypes.IBlockDBNGStandardProcedureTIDAttributesPropertyInterface.ITid), true, ParameterDirection.Input)]long? Tid, [DbParameter("NL_TABLE_ID", typeof(Components.Weltetra.WSFramework.NG.DataInterfaces.SST.ISpDeleteSpanrequestPropertyInterface.INlTableId), true, ParameterDirection.Input)]int? NlTableId, [DbParameter("NJ_IID", typeof(Components.Weltetra.WSFramework.NG.DataInterfaces.SST.ISpDeleteSpanrequestPropertyInterface.INjIid), true, ParameterDirection.Input)]long? NjIid)

        {

            // Nulls satisfy the out rule and fill the first three positional slots.
            Error = null;

            Params = null;

            Debug = null;

            MethodInfo currentMethod = (MethodInfo)MethodInfo.GetCurrentMethod();

            // Changing this order would misalign both the DbParameter mapping and the indices the
            // wrapper reads.
            object[] parameters = new object[] {Error, Params, Debug, SvCallid,Tid,NlTableId,NjIid };

            return ExecuteProcedure(currentMethod, parameters);

        }



        

        /// <summary>

        /// procedure SpDirectInsertClob stub - explicit procedure type.

        /// <param name="request"></param>

        /// </summary>

        public void SpDirectInsertClobSST(TDirectInsertClobSST request)

        {

            // The same shape as SpCreateLobFromFileSST, but it sends the character data itself in
            // ClData rather than a file path.
            string UvLobRef = null;

            // Each field goes through only when its Specified flag is set, otherwise as null.
            var SvLobStorage = request.SvLobStorageSpecified ? request.SvLobStorage : null;

            var ClData = request.ClDataSpecified ? request.ClData : null;

            var UvContentType = request.UvContentTypeSpecified ? request.UvContentType : null;

            var NjSize = request.NjSizeSpecified ? request.NjSize : null;



            SpDirectInsertClobSST(SvLobStorage,ClData,UvContentType,NjSize, out UvLobRef);



            var responseUvLobRef = UvLobRef;

            // A null reference leaves request.UvLobRef as it was.
            if (responseUvLobRef != null)

            {

            request.UvLobRef = responseUvLobRef;

            }

        }

        

        /// <summary>

        /// procedure SpDirectInsertClob stub - simple parameters.

        /// <param name="SvLobStorage">"@SV_LOB_STORAGE NVARCHAR(50)</param>

        /// <param name="ClData">"@CL_DATA NVARCHAR(MAX)</param>

        /// <param name="UvContentType">"@UV_CONTENT_TYPE NVARCHAR(100)</param>

        /// <param name="NjSize">"@NJ_SIZE BIGINT</param>

        /// <param name="UvLobRef">@UV_LOB_REF NVARCHAR(60) OUTPUT</param>

        /// </summary>

        public void SpDirectInsertClobSST(string SvLobStorage,string ClData,string UvContentType,long? NjSize, out string UvLobRef)

        {

            int? Error = null;

            string Params = null;

            string Debug = null;

            // Set first so the out parameter is assigned even if the catch handles an error
            // without rethrowing.
            UvLobRef = null;



            try

            {

                // Positions are 0 Error, 1 Params, 2 Debug, 3 SvLobStorage, 4 ClData, 5
                // UvContentType, 6 NjSize, 7 UvLobRef.
                using (var result = SP_DIRECT_INSERT_CLOB(out Error, out Params, out Debug, SvLobStorage,ClData,UvContentType,NjSize, out UvLobRef))

                {

                    Error = (int?)result.GetParameterValue(0);

                    Params = (string)result.GetParameterValue(1);

                    Debug = (string)result.GetParameterValue(2);

                    // Slot 7 holds the stored LOB reference and is copied before the check below
                    // runs.
                    UvLobRef = (string)result.GetParameterValue(7);



                    

                    // Runs after all slots are read; any exception it raises is caught below.
                    DbDriver.CheckSQLException(result);

                }

            }

            catch (Exception ex)

            {

                // Receives every exception from the try block, including one raised by the check.
                DbDriver.CheckSQLException(ex);

            }

        }



        /// <summary>

        /// procedure SP_DIRECT_INSERT_CLOB

        /// <param name="Error">@Error INT</param>

        /// <param name="Params">@Params NVARCHAR(MAX)</param>

        /// <param name="Debug">@Debug NVARCHAR(MAX)</param>

        /// <param name="SvLobStorage">"@SV_LOB_STORAGE NVARCHAR(50)</param>

        /// <param name="ClData">"@CL_DATA NVARCHAR(MAX)</param>

        /// <param name="UvContentType">"@UV_CONTENT_TYPE NVARCHAR(100)</param>

        /// <param name="NjSize">"@NJ_SIZE BIGINT</param>

        /// <param name="UvLobRef">@UV_LOB_REF NVARCHAR(60) OUTPUT</param>

        /// </summary>

        [DbProcedure(SchemaName = "SST", ProcedureName="SP_DIRECT_INSERT_CLOB")]

        public WSProcedureResultset SP_DIRECT_INSERT_CLOB([DbParameter("ERROR", typeof(global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes.IBlockDBFWStandardProcedureErrorHandlingPropertyInterface.IError), true, ParameterDirection.Output)]out int? Error, [DbParameter("PARAMS", typeof(global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes.IBlockDBFWStandardProcedureErrorHandlingPropertyInterface.IParams), true, ParameterDirection.Output)]out string Params, [DbParameter("DEBUG", typeof(global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes.IBlockDBFWStandardProcedureErrorHandlingPropertyInterface.IDebug), true, ParameterDirection.Output)]out string Debug, [DbParameter("SV_LOB_STORAGE", typeof(Components.Weltetra.WSFramework.NG.DataInterfaces.SST.ISpDirectInsertClobrequestPropertyInterface.ISvLobStorage), true, ParameterDirection.Input)]string SvLobStorage, [DbParameter("CL_DATA", typeof(Components.Weltetra.WSFramework.NG.DataInterfaces.SST.ISpDirectInsertClobrequestPropertyInterface.IClData), true, ParameterDirection.Input)]string ClData, [DbParameter("UV_CONTENT_TYPE", typeof(Components.Weltetra.WSFramework.NG.DataInterfaces.SST.ISpDirectInsertClobrequestPropertyInterface.IUvContentType), true, ParameterDirection.Input)]string UvContentType, [DbParameter("NJ_SIZE", typeof(Components.Weltetra.WSFramework.NG.DataInterfaces.SST.ISpDirectInsertClobrequestPropertyInterface.INjSize), true, ParameterDirection.Input)]long? NjSize, [DbParameter("UV_LOB_REF", typeof(Components.Weltetra.WSFramework.NG.DataInterfaces.SST.ISpDirectInsertClobrequestPropertyInterface.IUvLobRef), true, ParameterDirection.Output)]out string UvLobRef)

        {

            Error = null;

            Params = null;

            Debug = null;

            // The nulls here fill output slots 0, 1, 2 and 7 of the array below.
            UvLobRef = null;

            MethodInfo currentMethod = (MethodInfo)MethodInfo.GetCurrentMethod();

            // The positional order must match the parameter list exactly for the wrapper's slot 7
            // read to find UvLobRef.
            object[] parameters = new object[] {Error, Params, Debug, SvLobStorage,ClData,UvContentType,NjSize, UvLobRef };

            return ExecuteProcedure(currentMethod, parameters);

        }



        

        /// <summary>

        /// procedure SpGetAsyncJob stub - explicit procedure type.

        /// <param name="request"></param>

        /// </summary>

        public SpGetAsyncJobSSTResponse SpGetAsyncJobSST(TAsyncJobSST request)

        {

            // Three request fields are forwarded, each as null unless its Specified flag is set.
            var NjAsyncJobId = request.NjAsyncJobIdSpecified ? request.NjAsyncJobId : null;

            var TsRunAt = request.TsRunAtSpecified ? request.TsRunAt : null;

            var SvKey = request.SvKeySpecified ? request.SvKey : null;



            // The response comes straight from the three-argument overload; nothing is copied back
            // onto the request.
            return SpGetAsyncJobSST(NjAsyncJobId,TsRunAt,SvKey);

        }

        

        #endregion SST_NG:CustomProcedures

    }

}
