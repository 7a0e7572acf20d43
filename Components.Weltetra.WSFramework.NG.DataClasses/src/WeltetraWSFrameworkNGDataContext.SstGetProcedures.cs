/*
 * Calls stored procedures in the SST schema and turns their results into typed response objects or
 * output values. Each procedure has a low-level method carrying DbProcedure and DbParameter
 * attributes. That method passes its own reflected MethodInfo and an argument array to
 * ExecuteProcedure and returns a WSProcedureResultset. A typed wrapper runs that method inside a
 * using block, reads at most one result set, reads output parameters by position, and hands the
 * resultset to DbDriver.CheckSQLException. Most wrappers also have an overload that takes a
 * request object and sends null for every field whose Specified flag is false.
 */
namespace Components.Weltetra.WSFramework.NG.DataClasses
{
    using System;
    using System.Data;
    using System.Reflection;

    using global::Weltetra.WSFramework.Attributes;
    using global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes;
    using global::Weltetra.WSFramework.Transaction;
    using Components.Weltetra.WSFramework.NG.DataInterfaces.SST;

    /// <summary>
    /// The data context instance that represents the whole database
    /// </summary>
    public partial class WeltetraWSFrameworkNGDataContext : WSDataContext
    {
        #region Procedures Accessors

        /// <summary>
        /// Runs SST.SP_GET_ASYNC_JOB with the three filter values as given (nulls included) and
        /// returns a response whose tAsyncJob holds the procedure's result set read as
        /// TAsyncJobSST. The method returns null when an exception is caught and CheckSQLException
        /// returns without throwing.
        /// </summary>
        public SpGetAsyncJobSSTResponse SpGetAsyncJobSST(long? NjAsyncJobId, DateTime? TsRunAt, string SvKey)
        {
            int? Error;
            string Params;
            string Debug;

            try
            {
                // The using block disposes the resultset on every exit from the block, including
                // the return inside it and any exception thrown while reading.
                using (WSProcedureResultset results = SP_GET_ASYNC_JOB(out Error, out Params, out Debug, NjAsyncJobId, TsRunAt, SvKey))
                {
                    SpGetAsyncJobSSTResponse tempVar = new SpGetAsyncJobSSTResponse();
                    // ReadNextResult advances to the procedure's next result set, here its first
                    // one, and maps it to the DbResult type declared on SP_GET_ASYNC_JOB.
                    tempVar.tAsyncJob = results.ReadNextResult<TAsyncJobSST>();
                    // Output values are read from the resultset and not from the out arguments,
                    // because SP_GET_ASYNC_JOB only sets those to null. The indexes follow the
                    // argument array built there: 0 is ERROR, 1 is PARAMS and 2 is DEBUG.
                    Error = (int?)results.GetParameterValue(0);
                    Params = (string)results.GetParameterValue(1);
                    Debug = (string)results.GetParameterValue(2);
                    // The resultset is checked after the data and output parameters have been
                    // read, so the response is only returned if this call does not throw.
                    this.DbDriver.CheckSQLException(results);
                    return tempVar;
                }
            }
            catch (Exception wse)
            {
                // Any exception from executing, reading or the check above ends up here; control
                // reaches the return null below only if CheckSQLException(wse) returns normally.
                this.DbDriver.CheckSQLException(wse);
            }

            return null;
        }
        
        /// <summary>
        /// The DbProcedure attribute names the schema and procedure, and DbResult names the row
        /// type for the result set. Each DbParameter gives the database parameter name, a property
        /// interface type, a flag and a direction. The attributes sit on the C# parameters in the
        /// same order as the argument array.
        /// </summary>
        [global::Weltetra.WSFramework.Attributes.DbProcedureAttribute(SchemaName = "SST", ProcedureName = "SP_GET_ASYNC_JOB"), DbResult(typeof(TAsyncJobSST))]
        public WSProcedureResultset SP_GET_ASYNC_JOB([DbParameter("ERROR", typeof(IBlockDBFWStandardProcedureErrorHandlingPropertyInterface.IError), true, ParameterDirection.Output)] out  int? Error, [DbParameter("PARAMS", typeof(IBlockDBFWStandardProcedureErrorHandlingPropertyInterface.IParams), true, System.Data.ParameterDirection.Output)] out  string Params, [DbParameter("DEBUG", typeof(IBlockDBFWStandardProcedureErrorHandlingPropertyInterface.IDebug), true, ParameterDirection.Output)] out  string Debug, [DbParameter("NJ_ASYNC_JOB_ID", typeof(ISpGetAsyncJobrequestPropertyInterface.INjAsyncJobId), true, ParameterDirection.Input)] long? NjAsyncJobId, [DbParameter("TS_RUN_AT", typeof(ISpGetAsyncJobrequestPropertyInterface.ITsRunAt), true, ParameterDirection.Input)] DateTime? TsRunAt, [DbParameter("SV_KEY", typeof(ISpGetAsyncJobrequestPropertyInterface.ISvKey), true, ParameterDirection.Input)] string SvKey)
        {
            // The out parameters must be definitely assigned before they can be placed in the
            // argument array. Null is used because the real output values come back through the
            // returned resultset, not through these out arguments.
            Error = null;
            Params = null;
            Debug = null;
            // GetCurrentMethod yields this very method, so ExecuteProcedure receives the
            // MethodInfo carrying this method's attributes. Renaming, moving or sharing this body
            // with another method would change which attributes are seen.
            MethodInfo method = (MethodInfo)MethodInfo.GetCurrentMethod();
            // The array order must match the parameter order of this method. Callers read output
            // values by index into this order, e.g. GetParameterValue(0) for ERROR.
            return this.ExecuteProcedure(method, new object[] { Error, Params, Debug, NjAsyncJobId, TsRunAt, SvKey });
        }
        
        /// <summary>
        /// Maps a request to the string overload, sending null when UvLobRefSpecified is false, so
        /// an unset reference reaches the procedure as null and not as whatever UvLobRef holds.
        /// </summary>
        public SpGetBlobSSTResponse SpGetBlobSST(TCreateLobSST request)
        {
            SpGetBlobSSTResponse response = SpGetBlobSST(request.UvLobRefSpecified ? request.UvLobRef : null);
            return response;
        }

        /// <summary>
        /// Runs SST.SP_GET_BLOB for one LOB reference and puts the first result set, read as
        /// TGetBlobSST, into BLOBData. It follows the same read, check and return-null path as the
        /// other wrappers.
        /// </summary>
        public SpGetBlobSSTResponse SpGetBlobSST(string UvLobRef)
        {
            int? Error;
            string Params;
            string Debug;

            try
            {
                using (WSProcedureResultset results = SP_GET_BLOB(out Error, out Params, out Debug, UvLobRef))
                {
                    SpGetBlobSSTResponse tempVar = new SpGetBlobSSTResponse();
                    tempVar.BLOBData = results.ReadNextResult<TGetBlobSST>();
                    Error = (int?)results.GetParameterValue(0);
                    Params = (string)results.GetParameterValue(1);
                    Debug = (string)results.GetParameterValue(2);
                    this.DbDriver.CheckSQLException(results);
                    return tempVar;
                }
            }
            catch (Exception wse)
            {
                this.DbDriver.CheckSQLException(wse);
            }

            return null;
        }
        
        /// <summary>
        /// Shares the layout of SP_GET_CLOB: three error-handling outputs at positions 0 to 2 and
        /// the LOB reference at position 3. The two differ in procedure name, result type and the
        /// interface type on UV_LOB_REF.
        /// </summary>
        [global::Weltetra.WSFramework.Attributes.DbProcedureAttribute(SchemaName = "SST", ProcedureName = "SP_GET_BLOB"), DbResult(typeof(TGetBlobSST))]
        public WSProcedureResultset SP_GET_BLOB([DbParameter("ERROR", typeof(IBlockDBFWStandardProcedureErrorHandlingPropertyInterface.IError), true, ParameterDirection.Output)] out  int? Error, [DbParameter("PARAMS", typeof(IBlockDBFWStandardProcedureErrorHandlingPropertyInterface.IParams), true, System.Data.ParameterDirection.Output)] out  string Params, [DbParameter("DEBUG", typeof(IBlockDBFWStandardProcedureErrorHandlingPropertyInterface.IDebug), true, ParameterDirection.Output)] out  string Debug, [DbParameter("UV_LOB_REF", typeof(ISpGetLobrequestPropertyInterface.IUvLobRef), true, ParameterDirection.Input)] string UvLobRef)
        {
            Error = null;
            Params = null;
            Debug = null;
            MethodInfo method = (MethodInfo)MethodInfo.GetCurrentMethod();
            return this.ExecuteProcedure(method, new object[] { Error, Params, Debug, UvLobRef });
        }
        
        /// <summary>
        /// Takes the same TCreateLobSST request type as the BLOB overload; only UvLobRef and its
        /// Specified flag are used.
        /// </summary>
        public SpGetClobSSTResponse SpGetClobSST(TCreateLobSST request)
        {
            SpGetClobSSTResponse response = SpGetClobSST(request.UvLobRefSpecified ? request.UvLobRef : null);
            return response;
        }

        /// <summary>
        /// Same flow as SpGetBlobSST(string), but it calls SP_GET_CLOB and stores the first result
        /// set as TGetClobSST in CLOBData.
        /// </summary>
        public SpGetClobSSTResponse SpGetClobSST(string UvLobRef)
        {
            int? Error;
            string Params;
            string Debug;

            try
            {
                using (WSProcedureResultset results = SP_GET_CLOB(out Error, out Params, out Debug, UvLobRef))
                {
                    SpGetClobSSTResponse tempVar = new SpGetClobSSTResponse();
                    tempVar.CLOBData = results.ReadNextResult<TGetClobSST>();
                    Error = (int?)results.GetParameterValue(0);
                    Params = (string)results.GetParameterValue(1);
                    Debug = (string)results.GetParameterValue(2);
                    this.DbDriver.CheckSQLException(results);
                    return tempVar;
                }
            }
            catch (Exception wse)
            {
                this.DbDriver.CheckSQLException(wse);
            }

            return null;
        }
        
        [global::Weltetra.WSFramework.Attributes.DbProcedureAttribute(SchemaName = "SST", ProcedureName = "SP_GET_CLOB"), DbResult(typeof(TGetClobSST))]
        public WSProcedureResultset SP_GET_CLOB([DbParameter("ERROR", typeof(IBlockDBFWStandardProcedureErrorHandlingPropertyInterface.IError), true, ParameterDirection.Output)] out  int? Error, [DbParameter("PARAMS", typeof(IBlockDBFWStandardProcedureErrorHandlingPropertyInterface.IParams), true, System.Data.ParameterDirection.Output)] out  string Params, [DbParameter("DEBUG", typeof(IBlockDBFWStandardProcedureErrorHandlingPropertyInterface.IDebug), true, ParameterDirection.Output)] out  string Debug, [DbParameter("UV_LOB_REF", typeof(ISpGetLobrequestPropertyInterface.IUvLobRef), true, ParameterDirection.Input)] string UvLobRef)
        {
            Error = null;
            Params = null;
            Debug = null;
            MethodInfo method = (MethodInfo)MethodInfo.GetCurrentMethod();
            return this.ExecuteProcedure(method, new object[] { Error, Params, Debug, UvLobRef });
        }
        
        /// <summary>
        /// Requests a lock from the fields of request and writes the outcome back into
        /// request.NlLockResult. Nothing is returned.
        /// </summary>
        public void SpGetLockSST(TLockParamsSST request)
        {
            int? Error = null;
            // UvResouceName is spelled as in the request type and the procedure parameter name
            // UV_RESOUCE_NAME, so it is kept as is here.
            string UvResouceName = request.UvResouceNameSpecified ? request.UvResouceName : null;
            string UvLockMode = request.UvLockModeSpecified ? request.UvLockMode : null;
            // The explicit (int?)null cast gives both branches of the conditional the same type.
            // An unset timeout therefore reaches the procedure as null, not as 0.
            int? NlLockTimeout = request.NlLockTimeoutSpecified ? request.NlLockTimeout : (int?)null;

            // The local named Error receives the procedure's NL_LOCK_RESULT output, not its ERROR
            // output.
            SpGetLockSST(UvResouceName, UvLockMode, NlLockTimeout, out Error);
            // The result is copied only when non-null. If the call failed and CheckSQLException
            // returned, or the procedure gave no value, request.NlLockResult keeps whatever it
            // held before.
            if (Error.HasValue)
            {
                request.NlLockResult = Error;
            }
        }

        /// <summary>
        /// Runs SST.SP_GET_LOCK and returns its NL_LOCK_RESULT through NlLockResult. SP_GET_LOCK
        /// declares no DbResult, so no result set is read, only output parameters.
        /// </summary>
        public void SpGetLockSST(string UvResouceName, string UvLockMode, int? NlLockTimeout, out int? NlLockResult)
        {
            int? Error;
            string Params;
            string Debug;

            // Assigning NlLockResult before the try keeps it definitely assigned on the catch
            // path. When an exception is swallowed it stays null.
            NlLockResult = null;
            try
            {
                using (WSProcedureResultset results = SP_GET_LOCK(out Error, out Params, out Debug, UvResouceName, UvLockMode, NlLockTimeout, out NlLockResult))
                {
                    Error = (int?)results.GetParameterValue(0);
                    Params = (string)results.GetParameterValue(1);
                    Debug = (string)results.GetParameterValue(2);
                    // Index 6 is NL_LOCK_RESULT in SP_GET_LOCK's array: 0 to 2 are ERROR, PARAMS
                    // and DEBUG, then 3 UvResouceName, 4 UvLockMode, 5 NlLockTimeout, 6
                    // NlLockResult. Inserting a parameter before it would shift this index.
                    NlLockResult = (int?)results.GetParameterValue(6);
                    this.DbDriver.CheckSQLException(results);
                    return;
                }
            }
            catch (Exception wse)
            {
                this.DbDriver.CheckSQLException(wse);
            }
        }
        
        /// <summary>
        /// Three inputs sit between the error-handling outputs and the trailing NL_LOCK_RESULT
        /// output, which is why the lock result is read at position 6 and not 3.
        /// </summary>
        [DbProcedure(SchemaName = "SST", ProcedureName = "SP_GET_LOCK")]
        public WSProcedureResultset SP_GET_LOCK([DbParameter("ERROR", typeof(IBlockDBFWStandardProcedureErrorHandlingPropertyInterface.IError), true, ParameterDirection.Output)] out  int? Error, [DbParameter("PARAMS", typeof(IBlockDBFWStandardProcedureErrorHandlingPropertyInterface.IParams), true, System.Data.ParameterDirection.Output)] out  string Params, [DbParameter("DEBUG", typeof(IBlockDBFWStandardProcedureErrorHandlingPropertyInterface.IDebug), true, ParameterDirection.Output)] out  string Debug, [DbParameter("UV_RESOUCE_NAME", typeof(ISpGetLockrequestPropertyInterface.IUvResouceName), true, ParameterDirection.Input)] string UvResouceName, [DbParameter("UV_LOCK_MODE", typeof(ISpGetLockrequestPropertyInterface.IUvLockMode), true, ParameterDirection.Input)] string UvLockMode, [DbParameter("NL_LOCK_TIMEOUT", typeof(ISpGetLockrequestPropertyInterface.INlLockTimeout), true, ParameterDirection.Input)] int? NlLockTimeout, [DbParameter("NL_LOCK_RESULT", typeof(ISpGetLockrequestPropertyInterface.INlLockResult), true, ParameterDirection.Output)] out  int? NlLockResult)
        {
            Error = null;
            Params = null;
            Debug = null;
            NlLockResult = null;
            MethodInfo method = (MethodInfo)MethodInfo.GetCurrentMethod();
            // NlLockResult is placed in the array as null, matching its Output direction. Its
            // value is read back from the resultset by the caller.
            return this.ExecuteProcedure(method, new object[] { Error, Params, Debug, UvResouceName, UvLockMode, NlLockTimeout, NlLockResult });
        }
        
        /// <summary>
        /// Maps NjJobId and TsRunAt through their Specified flags, casting null to long? and
        /// DateTime? so both branches of each conditional have the nullable type.
        /// </summary>
        public SpGetScheduledJobSSTResponse SpGetScheduledJobSST(TScheduledJobSST request)
        {
            SpGetScheduledJobSSTResponse response;
            response = SpGetScheduledJobSST(request.NjJobIdSpecified ? request.NjJobId : (long?)null, request.TsRunAtSpecified ? request.TsRunAt : (DateTime?)null);
            return response;
        }

        /// <summary>
        /// Runs SST.SP_GET_SCHEDULED_JOB and returns the first result set, read as
        /// TScheduledJobSST, in tScheduledJob. It returns null if an exception is caught and
        /// CheckSQLException returns.
        /// </summary>
        public SpGetScheduledJobSSTResponse SpGetScheduledJobSST(long? NjJobId, DateTime? TsRunAt)
        {
            int? Error;
            string Params;
            string Debug;

            try
            {
                using (WSProcedureResultset results = SP_GET_SCHEDULED_JOB(out Error, out Params, out Debug, NjJobId, TsRunAt))
                {
                    SpGetScheduledJobSSTResponse tempVar = new SpGetScheduledJobSSTResponse();
                    tempVar.tScheduledJob = results.ReadNextResult<TScheduledJobSST>();
                    Error = (int?)results.GetParameterValue(0);
                    Params = (string)results.GetParameterValue(1);
                    Debug = (string)results.GetParameterValue(2);
                    this.DbDriver.CheckSQLException(results);
                    return tempVar;
                }
            }
            catch (Exception wse)
            {
                this.DbDriver.CheckSQLException(wse);
            }

            return null;
        }
        
        /// <summary>
        /// TS_RUN_AT here carries the ISpGetScheduledJobrequestPropertyInterface type, while
        /// SP_GET_ASYNC_JOB declares its own TS_RUN_AT with a different interface type.
        /// </summary>
        [global::Weltetra.WSFramework.Attributes.DbProcedureAttribute(SchemaName = "SST", ProcedureName = "SP_GET_SCHEDULED_JOB"), DbResult(typeof(TScheduledJobSST))]
        public WSProcedureResultset SP_GET_SCHEDULED_JOB([DbParameter("ERROR", typeof(IBlockDBFWStandardProcedureErrorHandlingPropertyInterface.IError), true, ParameterDirection.Output)] out  int? Error, [DbParameter("PARAMS", typeof(IBlockDBFWStandardProcedureErrorHandlingPropertyInterface.IParams), true, System.Data.ParameterDirection.Output)] out  string Params, [DbParameter("DEBUG", typeof(IBlockDBFWStandardProcedureErrorHandlingPropertyInterface.IDebug), true, ParameterDirection.Output)] out  string Debug, [DbParameter("NJ_JOB_ID", typeof(ISpGetScheduledJobrequestPropertyInterface.INjJobId), true, ParameterDirection.Input)] long? NjJobId, [DbParameter("TS_RUN_AT", typeof(ISpGetScheduledJobrequestPropertyInterface.ITsRunAt), true, ParameterDirection.Input)] DateTime? TsRunAt)
        {
            Error = null;
            Params = null;
            Debug = null;
            MethodInfo method = (MethodInfo)MethodInfo.GetCurrentMethod();
            return this.ExecuteProcedure(method, new object[] { Error, Params, Debug, NjJobId, TsRunAt });
        }
        
        /// <summary>
        /// Sends only UvLobRef, or null when it is not specified, and discards any outcome. The
        /// caller learns of a problem only through what CheckSQLException does.
        /// </summary>
        public void SpCheckBlobSST(TCreateLobSST request)
        {
            SpCheckBlobSST(request.UvLobRefSpecified ? request.UvLobRef : null);
        }

        /// <summary>
        /// Runs SST.SP_CHECK_BLOB, which declares no DbResult, so only the three error-handling
        /// outputs are read before the check. Nothing is returned, including when an exception is
        /// caught and CheckSQLException returns.
        /// </summary>
        public void SpCheckBlobSST(string UvLobRef)
        {
            int? Error;
            string Params;
            string Debug;

            try
            {
                using (WSProcedureResultset results = SP_CHECK_BLOB(out Error, out Params, out Debug, UvLobRef))
                {
                    Error = (int?)results.GetParameterValue(0);
                    Params = (string)results.GetParameterValue(1);
                    Debug = (string)results.GetParameterValue(2);
                    this.DbDriver.CheckSQLException(results);
                    return;
                }
            }
            catch (Exception wse)
            {
                this.DbDriver.CheckSQLException(wse);
            }
        }
        
        [global::Weltetra.WSFramework.Attributes.DbProcedureAttribute(SchemaName = "SST", ProcedureName = "SP_CHECK_BLOB")]
        public WSProcedureResultset SP_CHECK_BLOB([DbParameter("ERROR", typeof(IBlockDBFWStandardProcedureErrorHandlingPropertyInterface.IError), true, ParameterDirection.Output)] out  int? Error, [DbParameter("PARAMS", typeof(IBlockDBFWStandardProcedureErrorHandlingPropertyInterface.IParams), true, System.Data.ParameterDirection.Output)] out  string Params, [DbParameter("DEBUG", typeof(IBlockDBFWStandardProcedureErrorHandlingPropertyInterface.IDebug), true, ParameterDirection.Output)] out  string Debug, [DbParameter("UV_LOB_REF", typeof(ISpCheckBlobrequestPropertyInterface.IUvLobRef), true, ParameterDirection.Input)] string UvLobRef)
        {
            Error = null;
            Params = null;
            Debug = null;
            MethodInfo method = (MethodInfo)MethodInfo.GetCurrentMethod();
            return this.ExecuteProcedure(method, new object[] { Error, Params, Debug, UvLobRef });
        }
        
        /// <summary>
        /// Maps a TInitSST request onto SP_INIT and copies the two values the procedure can send
        /// back, NlTidPrincipalId and Tid, into the request. Each is copied only when non-null.
        /// </summary>
        public SpInitSSTResponse SpInitSST(TInitSST request)
        {
            // Tid is held in a local because it is passed by ref. Its value goes in as the TID
            // input and is replaced by the procedure's TID output.
            long? Tid = request.TidSpecified ? request.Tid : (long?)null;
            int? NlTidPrincipalId = null;
            // Arguments follow the string overload's order, which matches SP_INIT's parameter
            // list. Each optional field becomes null when its Specified flag is false, e.g.
            // UuModuleId becomes (Guid?)null.
            SpInitSSTResponse response = SpInitSST(request.SvTicketSpecified ? request.SvTicket : null, request.SvTicketRandomPartSpecified ? request.SvTicketRandomPart : null, request.UvTidOperNameSpecified ? request.UvTidOperName : null, out NlTidPrincipalId, request.SvCallidSpecified ? request.SvCallid : null, request.UuModuleIdSpecified ? request.UuModuleId : (Guid?)null, request.UvExternalPrincipalSpecified ? request.UvExternalPrincipal : null, ref Tid, request.SvPrincipalSidSpecified ? request.SvPrincipalSid : null, request.UvPrincipalNameSpecified ? request.UvPrincipalName : null, request.NjCounterSpecified ? request.NjCounter : (long?)null);
            if (NlTidPrincipalId.HasValue)
            {
                request.NlTidPrincipalId = NlTidPrincipalId;
            }

            // A null Tid after the call does not clear request.Tid. For example, a request sent
            // with Tid 5 keeps 5 if the procedure returns no TID.
            if (Tid.HasValue)
            {
                request.Tid = Tid;
            }

            return response;
        }

        /// <summary>
        /// Runs SST.SP_INIT, returns the first result set as TSynchPointSST in TSynchPoint, and
        /// passes back NL_TID_PRINCIPAL_ID and TID through the out and ref arguments.
        /// </summary>
        public SpInitSSTResponse SpInitSST(string SvTicket, string SvTicketRandomPart, string UvTidOperName, out int? NlTidPrincipalId, string SvCallid, Guid? UuModuleId, string UvExternalPrincipal, ref long? Tid, string SvPrincipalSid, string UvPrincipalName, long? NjCounter)
        {
            int? Error;
            string Params;
            string Debug;

            // NlTidPrincipalId is set before the try so it is assigned on the catch path. Tid
            // needs no such step because it is a ref argument and keeps its input value if
            // execution fails.
            NlTidPrincipalId = null;
            try
            {
                using (WSProcedureResultset results = SP_INIT(out Error, out Params, out Debug, SvTicket, SvTicketRandomPart, UvTidOperName, out NlTidPrincipalId, SvCallid, UuModuleId, UvExternalPrincipal, ref Tid, SvPrincipalSid, UvPrincipalName, NjCounter))
                {
                    SpInitSSTResponse tempVar = new SpInitSSTResponse();
                    tempVar.TSynchPoint = results.ReadNextResult<TSynchPointSST>();
                    Error = (int?)results.GetParameterValue(0);
                    Params = (string)results.GetParameterValue(1);
                    Debug = (string)results.GetParameterValue(2);
                    // Position 6 is NL_TID_PRINCIPAL_ID: after ERROR, PARAMS and DEBUG come
                    // SvTicket 3, SvTicketRandomPart 4 and UvTidOperName 5.
                    NlTidPrincipalId = (int?)results.GetParameterValue(6);
                    // Position 10 is TID, after SvCallid 7, UuModuleId 8 and UvExternalPrincipal
                    // 9. The cast to long? needs the stored value to be a long or null.
                    Tid = (long?)results.GetParameterValue(10);
                    this.DbDriver.CheckSQLException(results);
                    return tempVar;
                }
            }
            catch (Exception wse)
            {
                this.DbDriver.CheckSQLException(wse);
            }

            return null;
        }
        
        [DbProcedureAttribute(SchemaName = "SST", ProcedureName = "SP_INIT"), DbResult(typeof(TSynchPointSST))]
        public WSProcedureResultset SP_INIT([DbParameter("ERROR", typeof(IBlockDBFWStandardProcedureErrorHandlingPropertyInterface.IError), true, ParameterDirection.Output)] out  int? Error, [DbParameter("PARAMS", typeof(IBlockDBFWStandardProcedureErrorHandlingPropertyInterface.IParams), true, System.Data.ParameterDirection.Output)] out  string Params, [DbParameter("DEBUG", typeof(IBlockDBFWStandardProcedureErrorHandlingPropertyInterface.IDebug), true, ParameterDirection.Output)] out  string Debug, [DbParameter("SV_TICKET", typeof(ISpInitrequestPropertyInterface.ISvTicket), true, ParameterDirection.Input)] string SvTicket, [DbParameter("SV_TICKET_RANDOM_PART", typeof(ISpInitrequestPropertyInterface.ISvTicketRandomPart), true, ParameterDirection.Input)] string SvTicketRandomPart, [DbParameter("UV_TID_OPER_NAME", typeof(ISpInitrequestPropertyInterface.IUvTidOperName), true, ParameterDirection.Input)] string UvTidOperName, [DbParameter("NL_TID_PRINCIPAL_ID", typeof(ISpInitrequestPropertyInterface.INlTidPrincipalId), true, ParameterDirection.Output)] out  int? NlTidPrincipalId, [DbParameter("SV_CALLID", typeof(ISpInitrequestPropertyInterface.ISvCallid), true, ParameterDirection.Input)] string SvCallid, [DbParameter("UU_MODULE_ID", typeof(ISpInitrequestPropertyInterface.IUuModuleId), true, ParameterDirection.Input)] Guid? UuModuleId, [DbParameter("UV_EXTERNAL_PRINCIPAL", typeof(ISpInitrequestPropertyInterface.IUvExternalPrincipal), true, ParameterDirection.Input)] string UvExternalPrincipal, [DbParameter("TID", typeof(ISpInitrequestPropertyInterface.ITid), true, ParameterDirection.InputOutput)] ref long? Tid, [DbParameter("SV_PRINCIPAL_SID", typeof(ISpInitrequestPropertyInterface.ISvPrincipalSid), true, ParameterDirection.Input)] string SvPrincipalSid, [DbParameter("UV_PRINCIPAL_NAME", typeof(ISpInitrequestPropertyInterface.IUvPrincipalName), true, ParameterDirection.Input)] string UvPrincipalName, [DbParameter("NJ_COUNTER", typeof(ISpInitrequestPropertyInterface.INjCounter), true, ParameterDirection.Input)] long? NjCounter)
        {
            Error = null;
            Params = null;
            Debug = null;
            NlTidPrincipalId = null;
            MethodInfo method = (MethodInfo)MethodInfo.GetCurrentMethod();
            // Tid is passed by value into the array, so ExecuteProcedure gets its current value as
            // the InputOutput input. The ref variable itself is not changed here; the wrapper
            // updates it from position 10.
            return this.ExecuteProcedure(method, new object[] { Error, Params, Debug, SvTicket, SvTicketRandomPart, UvTidOperName, NlTidPrincipalId, SvCallid, UuModuleId, UvExternalPrincipal, Tid, SvPrincipalSid, UvPrincipalName, NjCounter });
        }
        #endregion
    }
}
