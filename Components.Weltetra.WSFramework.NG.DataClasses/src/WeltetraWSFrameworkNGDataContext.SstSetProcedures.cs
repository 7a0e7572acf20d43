/*
 * Exposes stored procedures in the SST schema as methods on the partial data context: inserting an
 * async job, inserting or updating a scheduled job, releasing a lock, setting a synch point,
 * committing a TID, getting new TIDs and getting ticket info. Each procedure is reached through up
 * to three layers. A request-object overload turns each field into a nullable argument, using null
 * wherever the matching Specified flag is false, and calls a typed overload. The typed overload
 * calls the attributed upper-case method, which passes its own MethodInfo and every argument value
 * to ExecuteProcedure and returns the WSProcedureResultset. The typed overload then reads the
 * ERROR, PARAMS, DEBUG and any procedure-specific outputs by position from that resultset and
 * hands it to DbDriver.CheckSQLException, and routes any exception to the driver's exception
 * overload.
 */
namespace Components.Weltetra.WSFramework.NG.DataClasses {
    public partial class WeltetraWSFrameworkNGDataContext : global::Weltetra.WSFramework.Transaction.WSDataContext {
        
        /// <summary>
        /// Copies the request fields whose Specified flag is set into locals and runs
        /// SP_INSERT_ASYNC_JOB through the typed overload. An unflagged field is sent as null even
        /// if its property holds a value. For example, SvJobNameSpecified true with "nightly" and
        /// TsRunAtSpecified false sends "nightly" and a null run time.
        /// </summary>
        public void SpInsertAsyncJobSST(TAsyncJobSST request) {
            // Receives the job id produced by the procedure; the typed overload always assigns it
            // through the out argument, so this starting null is replaced.
            global::System.Nullable<long> NjAsyncJobId = ((global::System.Nullable<long>)(null));
            string SvJobName = ((request.SvJobNameSpecified ? request.SvJobName : ((string)(null))));
            global::System.Nullable<global::System.DateTime> TsRunAt = ((request.TsRunAtSpecified ? request.TsRunAt : ((global::System.Nullable<global::System.DateTime>)(null))));
            global::System.Nullable<global::System.Guid> UuComponent = ((request.UuComponentSpecified ? request.UuComponent : ((global::System.Nullable<global::System.Guid>)(null))));
            string SvUserData = ((request.SvUserDataSpecified ? request.SvUserData : ((string)(null))));
            string SvKey = ((request.SvKeySpecified ? request.SvKey : ((string)(null))));
            this.SpInsertAsyncJobSST(out NjAsyncJobId, SvJobName, TsRunAt, UuComponent, SvUserData, SvKey);
            // Only a non-null id overwrites request.NjAsyncJobId. If the procedure yields no id,
            // or an exception was passed to the driver before the id was read, the request keeps
            // whatever id it held before.
            if (NjAsyncJobId.HasValue) {
                request.NjAsyncJobId = NjAsyncJobId;
            }
        }
        
        /// <summary>
        /// Runs SP_INSERT_ASYNC_JOB and hands the generated job id back through NjAsyncJobId.
        /// Error, Params and Debug are locals only; no caller of this overload receives them
        /// directly.
        /// </summary>
        public void SpInsertAsyncJobSST(out global::System.Nullable<long> NjAsyncJobId, string SvJobName, global::System.Nullable<global::System.DateTime> TsRunAt, global::System.Nullable<global::System.Guid> UuComponent, string SvUserData, string SvKey) {
            global::System.Nullable<int> Error = ((global::System.Nullable<int>)(null));
            string Params = ((string)(null));
            string Debug = ((string)(null));
            // An out parameter must be assigned on every path, the catch path included, so it is
            // cleared before anything can throw. If the call fails, the caller sees null unless
            // the id had already been read from the resultset.
            NjAsyncJobId = ((global::System.Nullable<long>)(null));
            try {
                // The using block disposes the resultset on every exit, including when
                // CheckSQLException throws. The out values that SP_INSERT_ASYNC_JOB hands back are
                // always null, so the real outputs are read from rs below.
                using (global::Weltetra.WSFramework.Transaction.WSProcedureResultset rs = this.SP_INSERT_ASYNC_JOB(out Error, out Params, out Debug, out NjAsyncJobId, SvJobName, TsRunAt, UuComponent, SvUserData, SvKey)) {
                    // Indexes 0 to 3 follow the order of ERROR, PARAMS, DEBUG and NJ_ASYNC_JOB_ID
                    // in the SP_INSERT_ASYNC_JOB parameter list, so moving a parameter there
                    // shifts these reads. Each cast unboxes the stored object: a null gives a null
                    // Nullable, while a boxed value of a different type throws
                    // InvalidCastException, which lands in the catch below.
                    Error = ((global::System.Nullable<int>)(rs.GetParameterValue(0)));
                    Params = ((string)(rs.GetParameterValue(1)));
                    Debug = ((string)(rs.GetParameterValue(2)));
                    NjAsyncJobId = ((global::System.Nullable<long>)(rs.GetParameterValue(3)));
                    // The resultset is checked only after every output has been read, so the id is
                    // already in the out parameter if this call throws.
                    this.DbDriver.CheckSQLException(rs);
                }
            }
            catch (global::System.Exception ex) {
                // Any exception from the procedure call, the casts or the resultset check is
                // passed to the driver. If that call returns instead of throwing, the method
                // completes normally, with whatever outputs were read before the failure.
                this.DbDriver.CheckSQLException(ex);
            }
        }
        
        /// <summary>
        /// The procedure attribute names the schema and procedure. The parameter attributes give
        /// each argument's database name, property-interface type and direction. This method only
        /// starts the call; reading and disposing the returned resultset is left to
        /// SpInsertAsyncJobSST.
        /// </summary>
        [global::Weltetra.WSFramework.Attributes.DbProcedureAttribute(SchemaName="SST", ProcedureName="SP_INSERT_ASYNC_JOB")]
        public global::Weltetra.WSFramework.Transaction.WSProcedureResultset SP_INSERT_ASYNC_JOB(
            [global::Weltetra.WSFramework.Attributes.DbParameterAttribute("ERROR", typeof(global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes.IBlockDBFWStandardProcedureErrorHandlingPropertyInterface.IError), true, global::System.Data.ParameterDirection.Output)] out global::System.Nullable<int> Error,
            [global::Weltetra.WSFramework.Attributes.DbParameterAttribute("PARAMS", typeof(global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes.IBlockDBFWStandardProcedureErrorHandlingPropertyInterface.IParams), true, global::System.Data.ParameterDirection.Output)] out string Params,
            [global::Weltetra.WSFramework.Attributes.DbParameterAttribute("DEBUG", typeof(global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes.IBlockDBFWStandardProcedureErrorHandlingPropertyInterface.IDebug), true, global::System.Data.ParameterDirection.Output)] out string Debug,
            [global::Weltetra.WSFramework.Attributes.DbParameterAttribute("NJ_ASYNC_JOB_ID", typeof(global::Components.Weltetra.WSFramework.NG.DataInterfaces.SST.ISpInsertAsyncJobrequestPropertyInterface.INjAsyncJobId), true, global::System.Data.ParameterDirection.Output)] out global::System.Nullable<long> NjAsyncJobId,
            [global::Weltetra.WSFramework.Attributes.DbParameterAttribute("SV_JOB_NAME", typeof(global::Components.Weltetra.WSFramework.NG.DataInterfaces.SST.ISpInsertAsyncJobrequestPropertyInterface.ISvJobName), true, global::System.Data.ParameterDirection.Input)] string SvJobName,
            [global::Weltetra.WSFramework.Attributes.DbParameterAttribute("TS_RUN_AT", typeof(global::Components.Weltetra.WSFramework.NG.DataInterfaces.SST.ISpInsertAsyncJobrequestPropertyInterface.ITsRunAt), true, global::System.Data.ParameterDirection.Input)] global::System.Nullable<global::System.DateTime> TsRunAt,
            [global::Weltetra.WSFramework.Attributes.DbParameterAttribute("UU_COMPONENT", typeof(global::Components.Weltetra.WSFramework.NG.DataInterfaces.SST.ISpInsertAsyncJobrequestPropertyInterface.IUuComponent), true, global::System.Data.ParameterDirection.Input)] global::System.Nullable<global::System.Guid> UuComponent,
            [global::Weltetra.WSFramework.Attributes.DbParameterAttribute("SV_USER_DATA", typeof(global::Components.Weltetra.WSFramework.NG.DataInterfaces.SST.ISpInsertAsyncJobrequestPropertyInterface.ISvUserData), true, global::System.Data.ParameterDirection.Input)] string SvUserData,
            [global::Weltetra.WSFramework.Attributes.DbParameterAttribute("SV_KEY", typeof(global::Components.Weltetra.WSFramework.NG.DataInterfaces.SST.ISpInsertAsyncJobrequestPropertyInterface.ISvKey), true, global::System.Data.ParameterDirection.Input)] string SvKey) {
            // The outputs are set to null because C# requires out parameters to be assigned before
            // they are read as arguments below. They stay null on return, so results come only
            // from the resultset.
            Error = ((global::System.Nullable<int>)(null));
            Params = ((string)(null));
            Debug = ((string)(null));
            NjAsyncJobId = ((global::System.Nullable<long>)(null));
            // GetCurrentMethod returns this very method, so the DbProcedureAttribute and
            // DbParameterAttribute metadata declared above travel with the call. Renaming,
            // reordering or retyping a parameter changes what ExecuteProcedure receives.
            System.Reflection.MethodInfo CurrentMethod = ((System.Reflection.MethodInfo)(System.Reflection.MethodInfo.GetCurrentMethod()));
            // Arguments follow the parameter list in order, with the outputs passed as null
            // placeholders. Keep this list in step with the signature when adding or moving a
            // parameter.
            global::Weltetra.WSFramework.Transaction.WSProcedureResultset ret = this.ExecuteProcedure(CurrentMethod, Error, Params, Debug, NjAsyncJobId, SvJobName, TsRunAt, UuComponent, SvUserData, SvKey);
            return ret;
        }
        
        /// <summary>
        /// Builds the scheduled-job arguments from the request, sending null for each field whose
        /// Specified flag is false. The job id travels both ways: an unset flag sends a null id,
        /// and the id that comes back from the procedure is written to the request.
        /// </summary>
        public void SpInsertUpdateScheduledJobSST(TScheduledJobSST request) {
            global::System.Nullable<long> NjJobId = ((request.NjJobIdSpecified ? request.NjJobId : ((global::System.Nullable<long>)(null))));
            string SvJobName = ((request.SvJobNameSpecified ? request.SvJobName : ((string)(null))));
            string SvCronSchedule = ((request.SvCronScheduleSpecified ? request.SvCronSchedule : ((string)(null))));
            global::System.Nullable<global::System.DateTime> TsRunAt = ((request.TsRunAtSpecified ? request.TsRunAt : ((global::System.Nullable<global::System.DateTime>)(null))));
            global::System.Nullable<global::System.Guid> UuComponent = ((request.UuComponentSpecified ? request.UuComponent : ((global::System.Nullable<global::System.Guid>)(null))));
            string UvUserDataIn = ((request.UvUserDataInSpecified ? request.UvUserDataIn : ((string)(null))));
            global::System.Nullable<global::System.DateTime> TsLastRun = ((request.TsLastRunSpecified ? request.TsLastRun : ((global::System.Nullable<global::System.DateTime>)(null))));
            global::System.Nullable<bool> LvRunOnlyOnce = ((request.LvRunOnlyOnceSpecified ? request.LvRunOnlyOnce : ((global::System.Nullable<bool>)(null))));
            global::System.Nullable<int> NlDone = ((request.NlDoneSpecified ? request.NlDone : ((global::System.Nullable<int>)(null))));
            // NjJobId is passed by ref, so the value read back from the procedure replaces the
            // local that was sent.
            this.SpInsertUpdateScheduledJobSST(ref NjJobId, SvJobName, SvCronSchedule, TsRunAt, UuComponent, UvUserDataIn, TsLastRun, LvRunOnlyOnce, NlDone);
            // A null id from the procedure leaves request.NjJobId unchanged. For example, a
            // request flagged with id 7 that comes back as 7 is rewritten with 7, and a request
            // with the flag off that comes back as 15 now holds 15.
            if (NjJobId.HasValue) {
                request.NjJobId = NjJobId;
            }
        }
        
        /// <summary>
        /// Unlike the async-job overload, NjJobId is ref and is not cleared first. If the call
        /// fails before the id is read from the resultset, the caller keeps the id it passed in.
        /// </summary>
        public void SpInsertUpdateScheduledJobSST(ref global::System.Nullable<long> NjJobId, string SvJobName, string SvCronSchedule, global::System.Nullable<global::System.DateTime> TsRunAt, global::System.Nullable<global::System.Guid> UuComponent, string UvUserDataIn, global::System.Nullable<global::System.DateTime> TsLastRun, global::System.Nullable<bool> LvRunOnlyOnce, global::System.Nullable<int> NlDone) {
            global::System.Nullable<int> Error = ((global::System.Nullable<int>)(null));
            string Params = ((string)(null));
            string Debug = ((string)(null));
            try {
                // The ref argument carries the caller's id into SP_INSERT_UPDATE_SCHEDULED_JOB,
                // which declares NJ_JOB_ID as InputOutput.
                using (global::Weltetra.WSFramework.Transaction.WSProcedureResultset rs = this.SP_INSERT_UPDATE_SCHEDULED_JOB(out Error, out Params, out Debug, ref NjJobId, SvJobName, SvCronSchedule, TsRunAt, UuComponent, UvUserDataIn, TsLastRun, LvRunOnlyOnce, NlDone)) {
                    Error = ((global::System.Nullable<int>)(rs.GetParameterValue(0)));
                    Params = ((string)(rs.GetParameterValue(1)));
                    Debug = ((string)(rs.GetParameterValue(2)));
                    // Index 3 is NJ_JOB_ID, the fourth declared parameter. A null value here
                    // overwrites the caller's id with null even when the call succeeds.
                    NjJobId = ((global::System.Nullable<long>)(rs.GetParameterValue(3)));
                    this.DbDriver.CheckSQLException(rs);
                }
            }
            catch (global::System.Exception ex) {
                // Exceptions, including a failed unboxing of the id, go to the driver. If the
                // driver returns, this method returns with NjJobId as it was last assigned.
                this.DbDriver.CheckSQLException(ex);
            }
        }
        
        /// <summary>
        /// Declares nine inputs after the three standard outputs. NJ_JOB_ID is the only InputOutput
        /// parameter in this file, so its incoming value reaches the procedure and its outgoing
        /// value is read back.
        /// </summary>
        [global::Weltetra.WSFramework.Attributes.DbProcedureAttribute(SchemaName="SST", ProcedureName="SP_INSERT_UPDATE_SCHEDULED_JOB")]
        public global::Weltetra.WSFramework.Transaction.WSProcedureResultset SP_INSERT_UPDATE_SCHEDULED_JOB(
            [global::Weltetra.WSFramework.Attributes.DbParameterAttribute("ERROR", typeof(global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes.IBlockDBFWStandardProcedureErrorHandlingPropertyInterface.IError), true, global::System.Data.ParameterDirection.Output)] out global::System.Nullable<int> Error,
            [global::Weltetra.WSFramework.Attributes.DbParameterAttribute("PARAMS", typeof(global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes.IBlockDBFWStandardProcedureErrorHandlingPropertyInterface.IParams), true, global::System.Data.ParameterDirection.Output)] out string Params,
            [global::Weltetra.WSFramework.Attributes.DbParameterAttribute("DEBUG", typeof(global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes.IBlockDBFWStandardProcedureErrorHandlingPropertyInterface.IDebug), true, global::System.Data.ParameterDirection.Output)] out string Debug,
            [global::Weltetra.WSFramework.Attributes.DbParameterAttribute("NJ_JOB_ID", typeof(global::Components.Weltetra.WSFramework.NG.DataInterfaces.SST.ISpInsertUpdateScheduledJobrequestPropertyInterface.INjJobId), true, global::System.Data.ParameterDirection.InputOutput)] ref global::System.Nullable<long> NjJobId,
            [global::Weltetra.WSFramework.Attributes.DbParameterAttribute("SV_JOB_NAME", typeof(global::Components.Weltetra.WSFramework.NG.DataInterfaces.SST.ISpInsertUpdateScheduledJobrequestPropertyInterface.ISvJobName), true, global::System.Data.ParameterDirection.Input)] string SvJobName,
            [global::Weltetra.WSFramework.Attributes.DbParameterAttribute("SV_CRON_SCHEDULE", typeof(global::Components.Weltetra.WSFramework.NG.DataInterfaces.SST.ISpInsertUpdateScheduledJobrequestPropertyInterface.ISvCronSchedule), true, global::System.Data.ParameterDirection.Input)] string SvCronSchedule,
            [global::Weltetra.WSFramework.Attributes.DbParameterAttribute("TS_RUN_AT", typeof(global::Components.Weltetra.WSFramework.NG.DataInterfaces.SST.ISpInsertUpdateScheduledJobrequestPropertyInterface.ITsRunAt), true, global::System.Data.ParameterDirection.Input)] global::System.Nullable<global::System.DateTime> TsRunAt,
            [global::Weltetra.WSFramework.Attributes.DbParameterAttribute("UU_COMPONENT", typeof(global::Components.Weltetra.WSFramework.NG.DataInterfaces.SST.ISpInsertUpdateScheduledJobrequestPropertyInterface.IUuComponent), true, global::System.Data.ParameterDirection.Input)] global::System.Nullable<global::System.Guid> UuComponent,
            [global::Weltetra.WSFramework.Attributes.DbParameterAttribute("UV_USER_DATA_IN", typeof(global::Components.Weltetra.WSFramework.NG.DataInterfaces.SST.ISpInsertUpdateScheduledJobrequestPropertyInterface.IUvUserDataIn), true, global::System.Data.ParameterDirection.Input)] string UvUserDataIn,
            [global::Weltetra.WSFramework.Attributes.DbParameterAttribute("TS_LAST_RUN", typeof(global::Components.Weltetra.WSFramework.NG.DataInterfaces.SST.ISpInsertUpdateScheduledJobrequestPropertyInterface.ITsLastRun), true, global::System.Data.ParameterDirection.Input)] global::System.Nullable<global::System.DateTime> TsLastRun,
            [global::Weltetra.WSFramework.Attributes.DbParameterAttribute("LV_RUN_ONLY_ONCE", typeof(global::Components.Weltetra.WSFramework.NG.DataInterfaces.SST.ISpInsertUpdateScheduledJobrequestPropertyInterface.ILvRunOnlyOnce), true, global::System.Data.ParameterDirection.Input)] global::System.Nullable<bool> LvRunOnlyOnce,
            [global::Weltetra.WSFramework.Attributes.DbParameterAttribute("NL_DONE", typeof(global::Components.Weltetra.WSFramework.NG.DataInterfaces.SST.ISpInsertUpdateScheduledJobrequestPropertyInterface.INlDone), true, global::System.Data.ParameterDirection.Input)] global::System.Nullable<int> NlDone) {
            // NjJobId is not reset here because it is a ref parameter that already holds the
            // caller's value, and that value is what must be sent.
            Error = ((global::System.Nullable<int>)(null));
            Params = ((string)(null));
            Debug = ((string)(null));
            System.Reflection.MethodInfo CurrentMethod = ((System.Reflection.MethodInfo)(System.Reflection.MethodInfo.GetCurrentMethod()));
            // NjJobId is passed by value here, so this call does not change the ref parameter; the
            // updated id is read from the resultset by the caller.
            global::Weltetra.WSFramework.Transaction.WSProcedureResultset ret = this.ExecuteProcedure(CurrentMethod, Error, Params, Debug, NjJobId, SvJobName, SvCronSchedule, TsRunAt, UuComponent, UvUserDataIn, TsLastRun, LvRunOnlyOnce, NlDone);
            return ret;
        }
        
        /// <summary>
        /// Forwards only the resource name. When UvResouceNameSpecified is false, the procedure
        /// receives null as the name.
        /// </summary>
        public void SpReleaseLockSST(TLockParamsSST request) {
            string UvResouceName = ((request.UvResouceNameSpecified ? request.UvResouceName : ((string)(null))));
            this.SpReleaseLockSST(UvResouceName);
        }
        
        /// <summary>
        /// Runs SP_RELEASE_LOCK, which has no procedure-specific output. The only results are the
        /// three standard outputs, and those reach just the driver check.
        /// </summary>
        public void SpReleaseLockSST(string UvResouceName) {
            global::System.Nullable<int> Error = ((global::System.Nullable<int>)(null));
            string Params = ((string)(null));
            string Debug = ((string)(null));
            try {
                using (global::Weltetra.WSFramework.Transaction.WSProcedureResultset rs = this.SP_RELEASE_LOCK(out Error, out Params, out Debug, UvResouceName)) {
                    // Only indexes 0 to 2 are read, because UV_RESOUCE_NAME is an input and
                    // produces no output value.
                    Error = ((global::System.Nullable<int>)(rs.GetParameterValue(0)));
                    Params = ((string)(rs.GetParameterValue(1)));
                    Debug = ((string)(rs.GetParameterValue(2)));
                    this.DbDriver.CheckSQLException(rs);
                }
            }
            catch (global::System.Exception ex) {
                // The method returns void, so when the driver returns without throwing, the caller
                // has no result to tell success from a handled failure.
                this.DbDriver.CheckSQLException(ex);
            }
        }
        
        /// <summary>
        /// Declares SP_RELEASE_LOCK in schema SST with the three standard outputs followed by a
        /// single string input.
        /// </summary>
        [global::Weltetra.WSFramework.Attributes.DbProcedureAttribute(SchemaName="SST", ProcedureName="SP_RELEASE_LOCK")]
        public global::Weltetra.WSFramework.Transaction.WSProcedureResultset SP_RELEASE_LOCK(
            [global::Weltetra.WSFramework.Attributes.DbParameterAttribute("ERROR", typeof(global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes.IBlockDBFWStandardProcedureErrorHandlingPropertyInterface.IError), true, global::System.Data.ParameterDirection.Output)] out global::System.Nullable<int> Error,
            [global::Weltetra.WSFramework.Attributes.DbParameterAttribute("PARAMS", typeof(global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes.IBlockDBFWStandardProcedureErrorHandlingPropertyInterface.IParams), true, global::System.Data.ParameterDirection.Output)] out string Params,
            [global::Weltetra.WSFramework.Attributes.DbParameterAttribute("DEBUG", typeof(global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes.IBlockDBFWStandardProcedureErrorHandlingPropertyInterface.IDebug), true, global::System.Data.ParameterDirection.Output)] out string Debug,
            [global::Weltetra.WSFramework.Attributes.DbParameterAttribute("UV_RESOUCE_NAME", typeof(global::Components.Weltetra.WSFramework.NG.DataInterfaces.SST.ISpReleaseLockrequestPropertyInterface.IUvResouceName), true, global::System.Data.ParameterDirection.Input)] string UvResouceName) {
            // The outputs are assigned only to satisfy the out rule before they are passed as
            // values.
            Error = ((global::System.Nullable<int>)(null));
            Params = ((string)(null));
            Debug = ((string)(null));
            // Supplies this method's metadata, including the UV_RESOUCE_NAME parameter attribute,
            // to ExecuteProcedure.
            System.Reflection.MethodInfo CurrentMethod = ((System.Reflection.MethodInfo)(System.Reflection.MethodInfo.GetCurrentMethod()));
            global::Weltetra.WSFramework.Transaction.WSProcedureResultset ret = this.ExecuteProcedure(CurrentMethod, Error, Params, Debug, UvResouceName);
            return ret;
        }
        
        /// <summary>
        /// Sends name and owner, each as null when its Specified flag is off. Other request fields
        /// are not read.
        /// </summary>
        public void SpSetSynchPointSST(TSynchPointSST request) {
            string SvName = ((request.SvNameSpecified ? request.SvName : ((string)(null))));
            string SvOwner = ((request.SvOwnerSpecified ? request.SvOwner : ((string)(null))));
            this.SpSetSynchPointSST(SvName, SvOwner);
        }
        
        /// <summary>
        /// Follows the same pattern as the lock release: run the procedure, read the three standard
        /// outputs by position, then check the resultset.
        /// </summary>
        public void SpSetSynchPointSST(string SvName, string SvOwner) {
            global::System.Nullable<int> Error = ((global::System.Nullable<int>)(null));
            string Params = ((string)(null));
            string Debug = ((string)(null));
            try {
                using (global::Weltetra.WSFramework.Transaction.WSProcedureResultset rs = this.SP_SET_SYNCH_POINT(out Error, out Params, out Debug, SvName, SvOwner)) {
                    // Positions 0 to 2 match ERROR, PARAMS and DEBUG in SP_SET_SYNCH_POINT;
                    // SV_NAME and SV_OWNER are inputs and are not read back.
                    Error = ((global::System.Nullable<int>)(rs.GetParameterValue(0)));
                    Params = ((string)(rs.GetParameterValue(1)));
                    Debug = ((string)(rs.GetParameterValue(2)));
                    this.DbDriver.CheckSQLException(rs);
                }
            }
            catch (global::System.Exception ex) {
                // If the driver returns instead of throwing, the method ends normally with nothing
                // returned.
                this.DbDriver.CheckSQLException(ex);
            }
        }
        
        /// <summary>
        /// Declares SP_SET_SYNCH_POINT in schema SST with two string inputs after the standard
        /// outputs.
        /// </summary>
        [global::Weltetra.WSFramework.Attributes.DbProcedureAttribute(SchemaName="SST", ProcedureName="SP_SET_SYNCH_POINT")]
        public global::Weltetra.WSFramework.Transaction.WSProcedureResultset SP_SET_SYNCH_POINT(
            [global::Weltetra.WSFramework.Attributes.DbParameterAttribute("ERROR", typeof(global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes.IBlockDBFWStandardProcedureErrorHandlingPropertyInterface.IError), true, global::System.Data.ParameterDirection.Output)] out global::System.Nullable<int> Error,
            [global::Weltetra.WSFramework.Attributes.DbParameterAttribute("PARAMS", typeof(global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes.IBlockDBFWStandardProcedureErrorHandlingPropertyInterface.IParams), true, global::System.Data.ParameterDirection.Output)] out string Params,
            [global::Weltetra.WSFramework.Attributes.DbParameterAttribute("DEBUG", typeof(global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes.IBlockDBFWStandardProcedureErrorHandlingPropertyInterface.IDebug), true, global::System.Data.ParameterDirection.Output)] out string Debug,
            [global::Weltetra.WSFramework.Attributes.DbParameterAttribute("SV_NAME", typeof(global::Components.Weltetra.WSFramework.NG.DataInterfaces.SST.ISpSetSynchPointrequestPropertyInterface.ISvName), true, global::System.Data.ParameterDirection.Input)] string SvName,
            [global::Weltetra.WSFramework.Attributes.DbParameterAttribute("SV_OWNER", typeof(global::Components.Weltetra.WSFramework.NG.DataInterfaces.SST.ISpSetSynchPointrequestPropertyInterface.ISvOwner), true, global::System.Data.ParameterDirection.Input)] string SvOwner) {
            Error = ((global::System.Nullable<int>)(null));
            Params = ((string)(null));
            Debug = ((string)(null));
            System.Reflection.MethodInfo CurrentMethod = ((System.Reflection.MethodInfo)(System.Reflection.MethodInfo.GetCurrentMethod()));
            // The argument order matches the declared parameters: the three output placeholders,
            // then name, then owner.
            global::Weltetra.WSFramework.Transaction.WSProcedureResultset ret = this.ExecuteProcedure(CurrentMethod, Error, Params, Debug, SvName, SvOwner);
            return ret;
        }
        
        /// <summary>
        /// Takes DBTIDProcedureAttributesSST, the same type as the rows StGetNewTidsSST returns in
        /// TIDList, so such a row can be passed straight in. Only Tid and NlTidPrincipalId are
        /// read, each as null when its flag is off.
        /// </summary>
        public void StCommitTidSST(DBTIDProcedureAttributesSST request) {
            global::System.Nullable<long> Tid = ((request.TidSpecified ? request.Tid : ((global::System.Nullable<long>)(null))));
            global::System.Nullable<int> NlTidPrincipalId = ((request.NlTidPrincipalIdSpecified ? request.NlTidPrincipalId : ((global::System.Nullable<int>)(null))));
            this.StCommitTidSST(Tid, NlTidPrincipalId);
        }
        
        /// <summary>
        /// Runs ST_COMMIT_TID for one TID and principal id. Nothing beyond the standard outputs
        /// comes back, and those go only to the driver check.
        /// </summary>
        public void StCommitTidSST(global::System.Nullable<long> Tid, global::System.Nullable<int> NlTidPrincipalId) {
            global::System.Nullable<int> Error = ((global::System.Nullable<int>)(null));
            string Params = ((string)(null));
            string Debug = ((string)(null));
            try {
                // Both inputs may be null here; the wrapper sends them as they are, without
                // validation.
                using (global::Weltetra.WSFramework.Transaction.WSProcedureResultset rs = this.ST_COMMIT_TID(out Error, out Params, out Debug, Tid, NlTidPrincipalId)) {
                    Error = ((global::System.Nullable<int>)(rs.GetParameterValue(0)));
                    Params = ((string)(rs.GetParameterValue(1)));
                    Debug = ((string)(rs.GetParameterValue(2)));
                    this.DbDriver.CheckSQLException(rs);
                }
            }
            catch (global::System.Exception ex) {
                // Exceptions from the call or the check go to the driver, and the void method
                // gives the caller no further signal.
                this.DbDriver.CheckSQLException(ex);
            }
        }
        
        /// <summary>
        /// Declares ST_COMMIT_TID in schema SST with a long TID and an int principal id as inputs.
        /// </summary>
        [global::Weltetra.WSFramework.Attributes.DbProcedureAttribute(SchemaName="SST", ProcedureName="ST_COMMIT_TID")]
        public global::Weltetra.WSFramework.Transaction.WSProcedureResultset ST_COMMIT_TID(
            [global::Weltetra.WSFramework.Attributes.DbParameterAttribute("ERROR", typeof(global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes.IBlockDBFWStandardProcedureErrorHandlingPropertyInterface.IError), true, global::System.Data.ParameterDirection.Output)] out global::System.Nullable<int> Error,
            [global::Weltetra.WSFramework.Attributes.DbParameterAttribute("PARAMS", typeof(global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes.IBlockDBFWStandardProcedureErrorHandlingPropertyInterface.IParams), true, global::System.Data.ParameterDirection.Output)] out string Params,
            [global::Weltetra.WSFramework.Attributes.DbParameterAttribute("DEBUG", typeof(global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes.IBlockDBFWStandardProcedureErrorHandlingPropertyInterface.IDebug), true, global::System.Data.ParameterDirection.Output)] out string Debug,
            [global::Weltetra.WSFramework.Attributes.DbParameterAttribute("TID", typeof(global::Components.Weltetra.WSFramework.NG.DataInterfaces.SST.IStCommitTidrequestPropertyInterface.ITid), true, global::System.Data.ParameterDirection.Input)] global::System.Nullable<long> Tid,
            [global::Weltetra.WSFramework.Attributes.DbParameterAttribute("NL_TID_PRINCIPAL_ID", typeof(global::Components.Weltetra.WSFramework.NG.DataInterfaces.SST.IStCommitTidrequestPropertyInterface.INlTidPrincipalId), true, global::System.Data.ParameterDirection.Input)] global::System.Nullable<int> NlTidPrincipalId) {
            Error = ((global::System.Nullable<int>)(null));
            Params = ((string)(null));
            Debug = ((string)(null));
            System.Reflection.MethodInfo CurrentMethod = ((System.Reflection.MethodInfo)(System.Reflection.MethodInfo.GetCurrentMethod()));
            // Tid and NlTidPrincipalId follow the three output placeholders, in declaration order.
            global::Weltetra.WSFramework.Transaction.WSProcedureResultset ret = this.ExecuteProcedure(CurrentMethod, Error, Params, Debug, Tid, NlTidPrincipalId);
            return ret;
        }
        
        /// <summary>
        /// Maps the six request fields to nullable arguments, using null for each one whose flag is
        /// off. It returns the typed overload's response unchanged, which is null if a failure was
        /// handled by the driver without throwing.
        /// </summary>
        public StGetNewTidsSSTResponse StGetNewTidsSST(TInitSST request) {
            string UvTidOperName = ((request.UvTidOperNameSpecified ? request.UvTidOperName : ((string)(null))));
            global::System.Nullable<int> NlTidPrincipalId = ((request.NlTidPrincipalIdSpecified ? request.NlTidPrincipalId : ((global::System.Nullable<int>)(null))));
            string UvPrincipalName = ((request.UvPrincipalNameSpecified ? request.UvPrincipalName : ((string)(null))));
            global::System.Nullable<global::System.Guid> UuModuleId = ((request.UuModuleIdSpecified ? request.UuModuleId : ((global::System.Nullable<global::System.Guid>)(null))));
            string UvExternalPrincipal = ((request.UvExternalPrincipalSpecified ? request.UvExternalPrincipal : ((string)(null))));
            // NlCount reaches the procedure as NL_COUNT; a null is sent when NlCountSpecified is
            // false.
            global::System.Nullable<int> NlCount = ((request.NlCountSpecified ? request.NlCount : ((global::System.Nullable<int>)(null))));
            StGetNewTidsSSTResponse ret = this.StGetNewTidsSST(UvTidOperName, NlTidPrincipalId, UvPrincipalName, UuModuleId, UvExternalPrincipal, NlCount);
            return ret;
        }
        
        /// <summary>
        /// Unlike the void wrappers, this one returns data: the first result set of ST_GET_NEW_TIDS
        /// becomes TIDList on a new response object.
        /// </summary>
        public StGetNewTidsSSTResponse StGetNewTidsSST(string UvTidOperName, global::System.Nullable<int> NlTidPrincipalId, string UvPrincipalName, global::System.Nullable<global::System.Guid> UuModuleId, string UvExternalPrincipal, global::System.Nullable<int> NlCount) {
            global::System.Nullable<int> Error = ((global::System.Nullable<int>)(null));
            string Params = ((string)(null));
            string Debug = ((string)(null));
            try {
                using (global::Weltetra.WSFramework.Transaction.WSProcedureResultset rs = this.ST_GET_NEW_TIDS(out Error, out Params, out Debug, UvTidOperName, NlTidPrincipalId, UvPrincipalName, UuModuleId, UvExternalPrincipal, NlCount)) {
                    StGetNewTidsSSTResponse ret = new StGetNewTidsSSTResponse();
                    // The rows are read first and the output parameters after them. With ADO.NET
                    // data readers, output parameter values are generally available only once the
                    // rows are consumed, so keep this order.
                    ret.TIDList = rs.ReadNextResult<DBTIDProcedureAttributesSST>();
                    Error = ((global::System.Nullable<int>)(rs.GetParameterValue(0)));
                    Params = ((string)(rs.GetParameterValue(1)));
                    Debug = ((string)(rs.GetParameterValue(2)));
                    // The check runs after TIDList has been filled, so a failure here discards
                    // that response, and the catch path returns null instead.
                    this.DbDriver.CheckSQLException(rs);
                    // Returning from inside the using block still disposes the resultset before
                    // the caller receives ret.
                    return ret;
                }
            }
            catch (global::System.Exception ex) {
                // Every exception from the call, the row reading, the casts or the check passes
                // through here.
                this.DbDriver.CheckSQLException(ex);
                // Reached only when the driver returns without throwing, so callers must handle a
                // null response as well as a filled one.
                return null;
            }
        }
        
        /// <summary>
        /// DbResultAttribute names the row type of the result set, and StGetNewTidsSST asks
        /// ReadNextResult for the same type. Changing one without the other makes them disagree.
        /// </summary>
        [global::Weltetra.WSFramework.Attributes.DbProcedureAttribute(SchemaName="SST", ProcedureName="ST_GET_NEW_TIDS")]
        [global::Weltetra.WSFramework.Attributes.DbResultAttribute(typeof(DBTIDProcedureAttributesSST))]
        public global::Weltetra.WSFramework.Transaction.WSProcedureResultset ST_GET_NEW_TIDS(
            [global::Weltetra.WSFramework.Attributes.DbParameterAttribute("ERROR", typeof(global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes.IBlockDBFWStandardProcedureErrorHandlingPropertyInterface.IError), true, global::System.Data.ParameterDirection.Output)] out global::System.Nullable<int> Error,
            [global::Weltetra.WSFramework.Attributes.DbParameterAttribute("PARAMS", typeof(global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes.IBlockDBFWStandardProcedureErrorHandlingPropertyInterface.IParams), true, global::System.Data.ParameterDirection.Output)] out string Params,
            [global::Weltetra.WSFramework.Attributes.DbParameterAttribute("DEBUG", typeof(global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes.IBlockDBFWStandardProcedureErrorHandlingPropertyInterface.IDebug), true, global::System.Data.ParameterDirection.Output)] out string Debug,
            [global::Weltetra.WSFramework.Attributes.DbParameterAttribute("UV_TID_OPER_NAME", typeof(global::Components.Weltetra.WSFramework.NG.DataInterfaces.SST.IStGetNewTidsrequestPropertyInterface.IUvTidOperName), true, global::System.Data.ParameterDirection.Input)] string UvTidOperName,
            [global::Weltetra.WSFramework.Attributes.DbParameterAttribute("NL_TID_PRINCIPAL_ID", typeof(global::Components.Weltetra.WSFramework.NG.DataInterfaces.SST.IStGetNewTidsrequestPropertyInterface.INlTidPrincipalId), true, global::System.Data.ParameterDirection.Input)] global::System.Nullable<int> NlTidPrincipalId,
            [global::Weltetra.WSFramework.Attributes.DbParameterAttribute("UV_PRINCIPAL_NAME", typeof(global::Components.Weltetra.WSFramework.NG.DataInterfaces.SST.IStGetNewTidsrequestPropertyInterface.IUvPrincipalName), true, global::System.Data.ParameterDirection.Input)] string UvPrincipalName,
            [global::Weltetra.WSFramework.Attributes.DbParameterAttribute("UU_MODULE_ID", typeof(global::Components.Weltetra.WSFramework.NG.DataInterfaces.SST.IStGetNewTidsrequestPropertyInterface.IUuModuleId), true, global::System.Data.ParameterDirection.Input)] global::System.Nullable<global::System.Guid> UuModuleId,
            [global::Weltetra.WSFramework.Attributes.DbParameterAttribute("UV_EXTERNAL_PRINCIPAL", typeof(global::Components.Weltetra.WSFramework.NG.DataInterfaces.SST.IStGetNewTidsrequestPropertyInterface.IUvExternalPrincipal), true, global::System.Data.ParameterDirection.Input)] string UvExternalPrincipal,
            [global::Weltetra.WSFramework.Attributes.DbParameterAttribute("NL_COUNT", typeof(global::Components.Weltetra.WSFramework.NG.DataInterfaces.SST.IStGetNewTidsrequestPropertyInterface.INlCount), true, global::System.Data.ParameterDirection.Input)] global::System.Nullable<int> NlCount) {
            // The outputs are cleared to meet the out assignment rule; the real values are read
            // from the resultset by the caller.
            Error = ((global::System.Nullable<int>)(null));
            Params = ((string)(null));
            Debug = ((string)(null));
            System.Reflection.MethodInfo CurrentMethod = ((System.Reflection.MethodInfo)(System.Reflection.MethodInfo.GetCurrentMethod()));
            // The argument order mirrors the declared parameters: the output placeholders, then
            // operation name, principal id, principal name, module id, external principal and
            // count.
            global::Weltetra.WSFramework.Transaction.WSProcedureResultset ret = this.ExecuteProcedure(CurrentMethod, Error, Params, Debug, UvTidOperName, NlTidPrincipalId, UvPrincipalName, UuModuleId, UvExternalPrincipal, NlCount);
            return ret;
        }
        
        /// <summary>
        /// Sends only the ticket, as null when SvTicketSpecified is false, and ignores the other
        /// fields of the request even though it is the same type used for committing a TID.
        /// </summary>
        public StGetTicketInfoSSTResponse StGetTicketInfoSST(DBTIDProcedureAttributesSST request) {
            string SvTicket = ((request.SvTicketSpecified ? request.SvTicket : ((string)(null))));
            // Returns the string overload's response as it is, without inspecting it or copying
            // anything back onto the request.
            StGetTicketInfoSSTResponse ret = this.StGetTicketInfoSST(SvTicket);
            return ret;
        }
    }
}
