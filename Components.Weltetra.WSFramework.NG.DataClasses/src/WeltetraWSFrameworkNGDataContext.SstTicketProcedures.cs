/*
 * Exposes five SST stored procedures (ST_GET_TICKET_INFO, ST_REGISTER_TICKET, ST_ROLLBACK_TID,
 * ST_USE_TICKET, ST_USE_TID) and CRUD dispatch for TPrincipalAAM on the shared data context. Each
 * procedure has two layers. A proxy method is annotated with DbProcedure and DbParameter
 * attributes and hands its own MethodInfo and its arguments to the base ExecuteProcedure. A
 * wrapper calls the proxy, reads output parameters from the returned resultset by position, and
 * passes the resultset to DbDriver.CheckSQLException. Overloads that take a request object turn
 * each unset "Specified" flag into null before calling the typed wrapper, and where the procedure
 * returns a ticket or TID they copy it back onto the request. The CRUD methods choose an action
 * from the instance's SCUDOperation, run callSgTPrincipalMAAM and then the matching After* hook,
 * and throw for any operation not listed.
 */
using System;
using System.Data;
using Weltetra.WSFramework.Entity;
using Weltetra.WSFramework.Attributes;
using Weltetra.WSFramework.Transaction;
using Weltetra.WSFramework.Exceptions;
using Weltetra.WSFramework.Interface;
using Weltetra.WSFramework.Interface.Entity;
using Weltetra.WSFramework.DataInterfaces.StandardObjectTypes;
using Weltetra.Component.Interfaces;

using Components.Weltetra.WSFramework.NG.DataClasses;
using Components.Weltetra.WSFramework.NG.DataInterfaces.SST;

namespace Components.Weltetra.WSFramework.NG.DataClasses
{
#pragma warning disable 1591
    #region Context
    /// <summary>
    /// Connection and method adapter context for accesing the database
    /// </summary>
    public partial class WeltetraWSFrameworkNGDataContext : global::Weltetra.WSFramework.Transaction.WSDataContext
    {
        #region Procedures
        #region Part StProvider
        #region StGetTicketInfoSSTWithRetval

        /// <summary>
        /// Runs ST_GET_TICKET_INFO for one ticket and returns its rows as response.ticketInfoList.
        /// Output parameters are read into locals after the rows, but they are not copied onto the
        /// response. If any step throws, the exception goes to DbDriver.CheckSQLException(ex); when
        /// that call returns instead of rethrowing, the method returns null, so callers must handle
        /// a null response.
        /// </summary>
        public StGetTicketInfoSSTResponse StGetTicketInfoSST(String SvTicket)
        {
            int? outputRetval = null;
            string Params = null;
            string Debug = null;

            try
            {
                // The using block disposes the resultset when the method leaves it, including
                // after the return inside it. Everything read from it (the rows and the output
                // parameters) therefore has to be taken out before then.
                using (var outputProcResult = ST_GET_TICKET_INFO(out outputRetval, out Params, out Debug,SvTicket))
                {
                    StGetTicketInfoSSTResponse response = new StGetTicketInfoSSTResponse();
                    // Takes the next result set as a list of TTicketInfoSST, the row type named in
                    // the DbResult attribute on the proxy. This happens before any output
                    // parameter is read.
                    response.ticketInfoList = outputProcResult.ReadNextResult<TTicketInfoSST>();
                
                    // Indices 0, 1 and 2 line up with ERROR, PARAMS and DEBUG, the first three
                    // parameters declared on the proxy. The proxy's own out arguments are always
                    // null, so these values come only from the resultset.
                    outputRetval = (int?)outputProcResult.GetParameterValue(0);
                    Params = (string)outputProcResult.GetParameterValue(1);
                    Debug = (string)outputProcResult.GetParameterValue(2);

                    #region set output params
				
                    #endregion

                    // The resultset check runs only after all values have been read. The response
                    // is returned only if this call comes back without throwing.
                    DbDriver.CheckSQLException(outputProcResult as IWSProcedureResultset);
                    return response;
                }
            }
            catch (Exception ex)
            {
                // Any exception from the proxy call, the reads or the casts ends here. Execution
                // continues to return null only if CheckSQLException does not throw.
                DbDriver.CheckSQLException(ex);
                return null;
            }
        }
        #endregion
        
        #region Array proxy

        /// <summary>
        /// SchemaName and ProcedureName pick the database procedure, and DbResult names the row
        /// type for its result set. These attributes sit on this method so that the MethodInfo
        /// passed below carries them.
        /// </summary>
        [DbProcedureAttribute(SchemaName = "SST", ProcedureName = "ST_GET_TICKET_INFO")]
        [DbResult(typeof(TTicketInfoSST))]
        public WSProcedureResultset ST_GET_TICKET_INFO(
            // generovanie vystupov
            [DbParameter("ERROR",   typeof(global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes.IBlockDBFWStandardProcedureErrorHandlingPropertyInterface.IError),   true, ParameterDirection.Output)] out   int? Error
            ,[DbParameter("PARAMS", typeof(global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes.IBlockDBFWStandardProcedureErrorHandlingPropertyInterface.IParams),  true, ParameterDirection.Output)] out   string Params
            ,[DbParameter("DEBUG",  typeof(global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes.IBlockDBFWStandardProcedureErrorHandlingPropertyInterface.IDebug),   true, ParameterDirection.Output)] out   string Debug
            // generovanie vstupov
            ,[DbParameter("SV_TICKET", typeof(Components.Weltetra.WSFramework.NG.DataInterfaces.SST.IStGetTicketInforequestPropertyInterface.ISvTicket), true) ] global::System.String SvTicket)
        {

            // inicializacia outputov na null
            Error = null;
            Params = null;
            Debug = null;





            // C# requires every out parameter to be assigned before return, which is why they were
            // set to null above. GetCurrentMethod must be called inside this proxy: moved into a
            // helper, it would return the helper's MethodInfo, which has none of these attributes.
            System.Reflection.MethodInfo info = System.Reflection.MethodBase.GetCurrentMethod() as System.Reflection.MethodInfo;
            // Arguments go in the same order as the declared parameters: ERROR, PARAMS, DEBUG,
            // then SV_TICKET. The three outputs are passed as their null values, not by reference.
            WSProcedureResultset result =  base.ExecuteProcedure(info, Error,Params,Debug,SvTicket);

            return result;

        }

        #endregion
        #endregion
        #region StRegisterTicketSST

        /// <summary>
        /// Builds the ST_REGISTER_TICKET inputs from the request. Each field whose Specified flag
        /// is false is sent as null, even if the field itself holds a value. The generated ticket
        /// is then written back to request.SvTicket.
        /// </summary>
        public void StRegisterTicketSST(TInitSST request)
        {
            string SvTicket = null;
            // Reference-type fields use the flag directly. For example,
            // SvTicketRandomPartSpecified false sends null however SvTicketRandomPart is set.
            string SvTicketRandomPart = request.SvTicketRandomPartSpecified? request.SvTicketRandomPart: null;
            string UvTidOperName = request.UvTidOperNameSpecified? request.UvTidOperName: null;
            // Value-type fields need an explicit nullable cast on the null branch so both arms of
            // the conditional share type int? (and Guid? two lines down).
            int? NlTidPrincipalId = request.NlTidPrincipalIdSpecified == false? (int?)null: request.NlTidPrincipalId;
            string UvPrincipalName = request.UvPrincipalNameSpecified? request.UvPrincipalName: null;
            Guid? UuModuleId = request.UuModuleIdSpecified == false? (Guid?)null: request.UuModuleId;
            string UvExternalPrincipal = request.UvExternalPrincipalSpecified? request.UvExternalPrincipal: null;

            // SvTicket is filled from output index 9 by the typed overload. It stays null if the
            // procedure returns none or if an exception is swallowed.
            StRegisterTicketSST(SvTicketRandomPart,UvTidOperName,NlTidPrincipalId,UvPrincipalName,UuModuleId,UvExternalPrincipal,out SvTicket);

            // A null result leaves request.SvTicket unchanged, so any value the caller had set
            // before the call survives.
            if (SvTicket != null)
            {
                request.SvTicket = SvTicket;
            }
        }

        /// <summary>
        /// Typed wrapper for ST_REGISTER_TICKET. It returns the generated ticket through the out
        /// parameter, and errors go to DbDriver.CheckSQLException. If that check returns after an
        /// exception instead of throwing, the method ends normally, and SvTicket holds whatever was
        /// last assigned to it.
        /// </summary>
        public void StRegisterTicketSST(string SvTicketRandomPart,string UvTidOperName,int? NlTidPrincipalId,string UvPrincipalName,Guid? UuModuleId,string UvExternalPrincipal,out string SvTicket)
        {
            int? outputRetval = null;
            string Params = null;
            string Debug = null;
            // The out parameter must be definitely assigned on every path, including the catch
            // path that does not rethrow.
            SvTicket = null;


            try
            {
                //Volanie procendury a ziskanie hodnot output parametrov


                #region erode2parametr(e)
				
                using (var outputProcResult = ST_REGISTER_TICKET(out outputRetval, out Params, out Debug, SvTicketRandomPart, UvTidOperName, NlTidPrincipalId, UvPrincipalName, UuModuleId, UvExternalPrincipal, out SvTicket))
                {
                    
                    // Index order follows the proxy declaration: ERROR 0, PARAMS 1, DEBUG 2, then
                    // the six inputs at 3 to 8.
                    outputRetval = (int?)outputProcResult.GetParameterValue(0);
                    Params = (string)outputProcResult.GetParameterValue(1);
                    Debug = (string)outputProcResult.GetParameterValue(2);

                    #region set output params
				
                    // Index 9 counts SV_TICKET after ERROR, PARAMS, DEBUG and the six inputs (3 +
                    // 6 = 9). Adding or reordering proxy parameters shifts it, so the index must
                    // be kept in step with the declaration.
                    SvTicket = (string)outputProcResult.GetParameterValue(9);
				
                    #endregion

                    // The resultset check runs after SvTicket is set, so a returned ticket is
                    // already in the out parameter if this call throws.
                    DbDriver.CheckSQLException(outputProcResult as IWSProcedureResultset);
                    return;
                }
                #endregion
            }
            catch (Exception ex)
            {
                DbDriver.CheckSQLException(ex);
            }
        }
        
        #region Array proxy

        /// <summary>
        /// There is no DbResult attribute here, so nothing is read as rows. SV_TICKET is declared
        /// last, with ParameterDirection.Output.
        /// </summary>
        [DbProcedureAttribute(SchemaName = "SST", ProcedureName = "ST_REGISTER_TICKET")]
        public WSProcedureResultset ST_REGISTER_TICKET(
            // generovanie vystupov
            [DbParameter("ERROR",   typeof(global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes.IBlockDBFWStandardProcedureErrorHandlingPropertyInterface.IError),   true, ParameterDirection.Output)] out   int? Error
            ,[DbParameter("PARAMS", typeof(global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes.IBlockDBFWStandardProcedureErrorHandlingPropertyInterface.IParams),  true, ParameterDirection.Output)] out   string Params
            ,[DbParameter("DEBUG",  typeof(global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes.IBlockDBFWStandardProcedureErrorHandlingPropertyInterface.IDebug),   true, ParameterDirection.Output)] out   string Debug
            // generovanie vstupov
            ,[DbParameter("SV_TICKET_RANDOM_PART", typeof(Components.Weltetra.WSFramework.NG.DataInterfaces.SST.IStRegisterTicketrequestPropertyInterface.ISvTicketRandomPart), true) ] string SvTicketRandomPart,
            // generovanie vstupov
            [DbParameter("UV_TID_OPER_NAME", typeof(Components.Weltetra.WSFramework.NG.DataInterfaces.SST.IStRegisterTicketrequestPropertyInterface.IUvTidOperName), true) ] string UvTidOperName,
            // generovanie vstupov
            [DbParameter("NL_TID_PRINCIPAL_ID", typeof(Components.Weltetra.WSFramework.NG.DataInterfaces.SST.IStRegisterTicketrequestPropertyInterface.INlTidPrincipalId), true) ] int? NlTidPrincipalId,
            // generovanie vstupov
            [DbParameter("UV_PRINCIPAL_NAME", typeof(Components.Weltetra.WSFramework.NG.DataInterfaces.SST.IStRegisterTicketrequestPropertyInterface.IUvPrincipalName), true) ] string UvPrincipalName,
            // generovanie vstupov
            [DbParameter("UU_MODULE_ID", typeof(Components.Weltetra.WSFramework.NG.DataInterfaces.SST.IStRegisterTicketrequestPropertyInterface.IUuModuleId), true) ] Guid? UuModuleId,
            // generovanie vstupov
            [DbParameter("UV_EXTERNAL_PRINCIPAL", typeof(Components.Weltetra.WSFramework.NG.DataInterfaces.SST.IStRegisterTicketrequestPropertyInterface.IUvExternalPrincipal), true) ] string UvExternalPrincipal,
            // generovanie parametra na pohlad value/reference
            [DbParameter("SV_TICKET",  typeof(Components.Weltetra.WSFramework.NG.DataInterfaces.SST.IStRegisterTicketrequestPropertyInterface.ISvTicket),   true, ParameterDirection.Output)] out   string SvTicket)
        {

            // inicializacia outputov na null
            Error = null;
            Params = null;
            Debug = null;
            // Like the other outputs, SvTicket leaves this proxy as null. The wrapper takes the
            // real value from index 9 of the resultset.
            SvTicket = null;




            // GetCurrentMethod returns this proxy's MethodInfo, so the attributes on
            // ST_REGISTER_TICKET and its parameters travel with it.
            System.Reflection.MethodInfo info = System.Reflection.MethodBase.GetCurrentMethod() as System.Reflection.MethodInfo;
            // Ten values are passed in declaration order. The outputs ERROR, PARAMS, DEBUG and
            // SV_TICKET are passed as null values, not by reference.
            WSProcedureResultset result =  base.ExecuteProcedure(info, Error,Params,Debug,SvTicketRandomPart,UvTidOperName,NlTidPrincipalId,UvPrincipalName,UuModuleId,UvExternalPrincipal,SvTicket);

            return result;

        }

        #endregion
        #endregion
        #region StRollbackTidSST

        /// <summary>
        /// Passes only the request's Tid to ST_ROLLBACK_TID, as null when TidSpecified is false.
        /// Nothing is written back to the request.
        /// </summary>
        public void StRollbackTidSST(DBTIDProcedureAttributesSST request)
        {
            long? Tid = request.TidSpecified == false? (long?)null: request.Tid;

            StRollbackTidSST(Tid);
        }

        /// <summary>
        /// Typed wrapper for ST_ROLLBACK_TID. It reads the three standard outputs and then checks
        /// the resultset. An exception that CheckSQLException does not rethrow ends the method
        /// quietly.
        /// </summary>
        public void StRollbackTidSST(long? Tid)
        {
            int? outputRetval = null;
            string Params = null;
            string Debug = null;


            try
            {
                //Volanie procendury a ziskanie hodnot output parametrov


                #region erode2parametr(e)
				
                using (var outputProcResult = ST_ROLLBACK_TID(out outputRetval, out Params, out Debug, Tid))
                {
                    
                    // Only the three standard outputs exist for this procedure, at indices 0 to 2.
                    outputRetval = (int?)outputProcResult.GetParameterValue(0);
                    Params = (string)outputProcResult.GetParameterValue(1);
                    Debug = (string)outputProcResult.GetParameterValue(2);

                    #region set output params
				
                    #endregion

                    // The return inside the using block disposes the resultset once this check has
                    // passed.
                    DbDriver.CheckSQLException(outputProcResult as IWSProcedureResultset);
                    return;
                }
                #endregion
            }
            catch (Exception ex)
            {
                DbDriver.CheckSQLException(ex);
            }
        }
        
        #region Array proxy

        /// <summary>
        /// The procedure's only input is TID. As in the other proxies, the three standard outputs
        /// come first.
        /// </summary>
        [DbProcedureAttribute(SchemaName = "SST", ProcedureName = "ST_ROLLBACK_TID")]
        public WSProcedureResultset ST_ROLLBACK_TID(
            // generovanie vystupov
            [DbParameter("ERROR",   typeof(global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes.IBlockDBFWStandardProcedureErrorHandlingPropertyInterface.IError),   true, ParameterDirection.Output)] out   int? Error
            ,[DbParameter("PARAMS", typeof(global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes.IBlockDBFWStandardProcedureErrorHandlingPropertyInterface.IParams),  true, ParameterDirection.Output)] out   string Params
            ,[DbParameter("DEBUG",  typeof(global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes.IBlockDBFWStandardProcedureErrorHandlingPropertyInterface.IDebug),   true, ParameterDirection.Output)] out   string Debug
            // generovanie vstupov
            ,[DbParameter("TID", typeof(Components.Weltetra.WSFramework.NG.DataInterfaces.SST.IStRollbackTidrequestPropertyInterface.ITid), true) ] long? Tid)
        {

            // inicializacia outputov na null
            Error = null;
            Params = null;
            Debug = null;




            System.Reflection.MethodInfo info = System.Reflection.MethodBase.GetCurrentMethod() as System.Reflection.MethodInfo;
            // The order here must match the declaration: ERROR, PARAMS, DEBUG, TID.
            WSProcedureResultset result =  base.ExecuteProcedure(info, Error,Params,Debug,Tid);

            return result;

        }

        #endregion
        #endregion
        #region StUseTicketSST

        /// <summary>
        /// Calls ST_USE_TICKET with the request's ticket and context fields. The TID it returns is
        /// copied back onto request.Tid.
        /// </summary>
        public void StUseTicketSST(DBTIDProcedureAttributesSST request)
        {
            // The local Tid starts as null and is not read from the request, because TID is an
            // output of this procedure.
            long? Tid = null;
            string SvTicket = request.SvTicketSpecified? request.SvTicket: null;
            string UvTidOperName = request.UvTidOperNameSpecified? request.UvTidOperName: null;
            int? NlTidPrincipalId = request.NlTidPrincipalIdSpecified == false? (int?)null: request.NlTidPrincipalId;
            // SvCallid is sent to this procedure but not to ST_REGISTER_TICKET, which takes
            // UvPrincipalName in that position instead.
            string SvCallid = request.SvCallidSpecified? request.SvCallid: null;
            Guid? UuModuleId = request.UuModuleIdSpecified == false? (Guid?)null: request.UuModuleId;
            string UvExternalPrincipal = request.UvExternalPrincipalSpecified? request.UvExternalPrincipal: null;

            StUseTicketSST(SvTicket,UvTidOperName,NlTidPrincipalId,SvCallid,UuModuleId,UvExternalPrincipal,out Tid);

            // A null TID leaves any earlier request.Tid untouched. A non-null value overwrites it.
            if (Tid != null)
            {
                request.Tid = Tid;
            }
        }

        /// <summary>
        /// Typed wrapper for ST_USE_TICKET. It returns the TID from output index 9. If an exception
        /// is not rethrown by CheckSQLException, Tid keeps whatever was last assigned to it.
        /// </summary>
        public void StUseTicketSST(string SvTicket,string UvTidOperName,int? NlTidPrincipalId,string SvCallid,Guid? UuModuleId,string UvExternalPrincipal,out long? Tid)
        {
            int? outputRetval = null;
            string Params = null;
            string Debug = null;
            // Definite assignment of the out parameter is needed on the catch path too.
            Tid = null;


            try
            {
                //Volanie procendury a ziskanie hodnot output parametrov


                #region erode2parametr(e)
				
                using (var outputProcResult = ST_USE_TICKET(out outputRetval, out Params, out Debug, SvTicket, UvTidOperName, NlTidPrincipalId, SvCallid, UuModuleId, UvExternalPrincipal, out Tid))
                {
                    
                    outputRetval = (int?)outputProcResult.GetParameterValue(0);
                    Params = (string)outputProcResult.GetParameterValue(1);
                    Debug = (string)outputProcResult.GetParameterValue(2);

                    #region set output params
				
                    // Position 9 counts ERROR, PARAMS, DEBUG, then SV_TICKET, UV_TID_OPER_NAME,
                    // NL_TID_PRINCIPAL_ID, SV_CALLID, UU_MODULE_ID and UV_EXTERNAL_PRINCIPAL (3 to
                    // 8), leaving TID at 9. The cast to long? would fail if the stored value were
                    // of another type, and that failure is caught below.
                    Tid = (long?)outputProcResult.GetParameterValue(9);
				
                    #endregion

                    // The TID is already in the out parameter before this check, so it is set even
                    // if the check throws.
                    DbDriver.CheckSQLException(outputProcResult as IWSProcedureResultset);
                    return;
                }
                #endregion
            }
            catch (Exception ex)
            {
                DbDriver.CheckSQLException(ex);
            }
        }
        
        #region Array proxy

        /// <summary>
        /// TID is declared last and with ParameterDirection.Output. The wrapper relies on that
        /// position when it reads index 9.
        /// </summary>
        [DbProcedureAttribute(SchemaName = "SST", ProcedureName = "ST_USE_TICKET")]
        public WSProcedureResultset ST_USE_TICKET(
            // generovanie vystupov
            [DbParameter("ERROR",   typeof(global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes.IBlockDBFWStandardProcedureErrorHandlingPropertyInterface.IError),   true, ParameterDirection.Output)] out   int? Error
            ,[DbParameter("PARAMS", typeof(global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes.IBlockDBFWStandardProcedureErrorHandlingPropertyInterface.IParams),  true, ParameterDirection.Output)] out   string Params
            ,[DbParameter("DEBUG",  typeof(global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes.IBlockDBFWStandardProcedureErrorHandlingPropertyInterface.IDebug),   true, ParameterDirection.Output)] out   string Debug
            // generovanie vstupov
            ,[DbParameter("SV_TICKET", typeof(Components.Weltetra.WSFramework.NG.DataInterfaces.SST.IStUseTicketrequestPropertyInterface.ISvTicket), true) ] string SvTicket,
            // generovanie vstupov
            [DbParameter("UV_TID_OPER_NAME", typeof(Components.Weltetra.WSFramework.NG.DataInterfaces.SST.IStUseTicketrequestPropertyInterface.IUvTidOperName), true) ] string UvTidOperName,
            // generovanie vstupov
            [DbParameter("NL_TID_PRINCIPAL_ID", typeof(Components.Weltetra.WSFramework.NG.DataInterfaces.SST.IStUseTicketrequestPropertyInterface.INlTidPrincipalId), true) ] int? NlTidPrincipalId,
            // generovanie vstupov
            [DbParameter("SV_CALLID", typeof(Components.Weltetra.WSFramework.NG.DataInterfaces.SST.IStUseTicketrequestPropertyInterface.ISvCallid), true) ] string SvCallid,
            // generovanie vstupov
            [DbParameter("UU_MODULE_ID", typeof(Components.Weltetra.WSFramework.NG.DataInterfaces.SST.IStUseTicketrequestPropertyInterface.IUuModuleId), true) ] Guid? UuModuleId,
            // generovanie vstupov
            [DbParameter("UV_EXTERNAL_PRINCIPAL", typeof(Components.Weltetra.WSFramework.NG.DataInterfaces.SST.IStUseTicketrequestPropertyInterface.IUvExternalPrincipal), true) ] string UvExternalPrincipal,
            // generovanie parametra na pohlad value/reference
            [DbParameter("TID",  typeof(Components.Weltetra.WSFramework.NG.DataInterfaces.SST.IStUseTicketrequestPropertyInterface.ITid),   true, ParameterDirection.Output)] out   long? Tid)
        {

            // inicializacia outputov na null
            Error = null;
            Params = null;
            Debug = null;
            // TID leaves the proxy as null. Its real value is only in the resultset.
            Tid = null;




            System.Reflection.MethodInfo info = System.Reflection.MethodBase.GetCurrentMethod() as System.Reflection.MethodInfo;
            // Eleven values are passed in declaration order, with the four outputs passed as null
            // values.
            WSProcedureResultset result =  base.ExecuteProcedure(info, Error,Params,Debug,SvTicket,UvTidOperName,NlTidPrincipalId,SvCallid,UuModuleId,UvExternalPrincipal,Tid);

            return result;

        }

        #endregion
        #endregion
        #region StUseTidSST

        /// <summary>
        /// Maps the request to ST_USE_TID inputs, turning each unset Specified flag into null. This
        /// procedure has no output beyond the standard three, so nothing is copied back.
        /// </summary>
        public void StUseTidSST(DBTIDProcedureAttributesSST request)
        {
            // Here Tid is an input taken from the request, unlike StUseTicketSST, where it is an
            // output.
            long? Tid = request.TidSpecified == false? (long?)null: request.Tid;
            string UvTidOperName = request.UvTidOperNameSpecified? request.UvTidOperName: null;
            int? NlTidPrincipalId = request.NlTidPrincipalIdSpecified == false? (int?)null: request.NlTidPrincipalId;
            string SvCallid = request.SvCallidSpecified? request.SvCallid: null;
            Guid? UuModuleId = request.UuModuleIdSpecified == false? (Guid?)null: request.UuModuleId;
            string UvExternalPrincipal = request.UvExternalPrincipalSpecified? request.UvExternalPrincipal: null;

            StUseTidSST(Tid,UvTidOperName,NlTidPrincipalId,SvCallid,UuModuleId,UvExternalPrincipal);
        }

        /// <summary>
        /// Typed wrapper for ST_USE_TID. It reads the standard outputs into locals and checks the
        /// resultset. An exception that CheckSQLException does not rethrow ends the method with no
        /// result and no indication to the caller.
        /// </summary>
        public void StUseTidSST(long? Tid,string UvTidOperName,int? NlTidPrincipalId,string SvCallid,Guid? UuModuleId,string UvExternalPrincipal)
        {
            int? outputRetval = null;
            string Params = null;
            string Debug = null;


            try
            {
                //Volanie procendury a ziskanie hodnot output parametrov


                #region erode2parametr(e)
				
                using (var outputProcResult = ST_USE_TID(out outputRetval, out Params, out Debug, Tid, UvTidOperName, NlTidPrincipalId, SvCallid, UuModuleId, UvExternalPrincipal))
                {
                    
                    // Only indices 0 to 2 are read, matching the three outputs declared on the
                    // proxy.
                    outputRetval = (int?)outputProcResult.GetParameterValue(0);
                    Params = (string)outputProcResult.GetParameterValue(1);
                    Debug = (string)outputProcResult.GetParameterValue(2);

                    #region set output params
				
                    #endregion

                    // The check runs once all reads are done, and the method returns inside the
                    // using block so that the resultset is disposed.
                    DbDriver.CheckSQLException(outputProcResult as IWSProcedureResultset);
                    return;
                }
                #endregion
            }
            catch (Exception ex)
            {
                DbDriver.CheckSQLException(ex);
            }
        }
        
        #region Array proxy

        /// <summary>
        /// Six inputs follow the standard outputs: TID, UV_TID_OPER_NAME, NL_TID_PRINCIPAL_ID,
        /// SV_CALLID, UU_MODULE_ID and UV_EXTERNAL_PRINCIPAL. No parameter is declared as Output
        /// beyond the first three.
        /// </summary>
        [DbProcedureAttribute(SchemaName = "SST", ProcedureName = "ST_USE_TID")]
        public WSProcedureResultset ST_USE_TID(
            // generovanie vystupov
            [DbParameter("ERROR",   typeof(global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes.IBlockDBFWStandardProcedureErrorHandlingPropertyInterface.IError),   true, ParameterDirection.Output)] out   int? Error
            ,[DbParameter("PARAMS", typeof(global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes.IBlockDBFWStandardProcedureErrorHandlingPropertyInterface.IParams),  true, ParameterDirection.Output)] out   string Params
            ,[DbParameter("DEBUG",  typeof(global::Weltetra.WSFramework.DataInterfaces.StandardObjectTypes.IBlockDBFWStandardProcedureErrorHandlingPropertyInterface.IDebug),   true, ParameterDirection.Output)] out   string Debug
            // generovanie vstupov
            ,[DbParameter("TID", typeof(Components.Weltetra.WSFramework.NG.DataInterfaces.SST.IStUseTidrequestPropertyInterface.ITid), true) ] long? Tid,
            // generovanie vstupov
            [DbParameter("UV_TID_OPER_NAME", typeof(Components.Weltetra.WSFramework.NG.DataInterfaces.SST.IStUseTidrequestPropertyInterface.IUvTidOperName), true) ] string UvTidOperName,
            // generovanie vstupov
            [DbParameter("NL_TID_PRINCIPAL_ID", typeof(Components.Weltetra.WSFramework.NG.DataInterfaces.SST.IStUseTidrequestPropertyInterface.INlTidPrincipalId), true) ] int? NlTidPrincipalId,
            // generovanie vstupov
            [DbParameter("SV_CALLID", typeof(Components.Weltetra.WSFramework.NG.DataInterfaces.SST.IStUseTidrequestPropertyInterface.ISvCallid), true) ] string SvCallid,
            // generovanie vstupov
            [DbParameter("UU_MODULE_ID", typeof(Components.Weltetra.WSFramework.NG.DataInterfaces.SST.IStUseTidrequestPropertyInterface.IUuModuleId), true) ] Guid? UuModuleId,
            // generovanie vstupov
            [DbParameter("UV_EXTERNAL_PRINCIPAL", typeof(Components.Weltetra.WSFramework.NG.DataInterfaces.SST.IStUseTidrequestPropertyInterface.IUvExternalPrincipal), true) ] string UvExternalPrincipal)
        {

            // inicializacia outputov na null
            Error = null;
            Params = null;
            Debug = null;




            System.Reflection.MethodInfo info = System.Reflection.MethodBase.GetCurrentMethod() as System.Reflection.MethodInfo;
            // Arguments must stay in the proxy's declaration order, because they go to
            // ExecuteProcedure alongside the MethodInfo that describes that order.
            WSProcedureResultset result =  base.ExecuteProcedure(info, Error,Params,Debug,Tid,UvTidOperName,NlTidPrincipalId,SvCallid,UuModuleId,UvExternalPrincipal);

            return result;

        }

        #endregion
        #endregion
        
        #endregion

        /// <summary>
        /// The constructor body is empty, so setup comes only from the parameterless WSDataContext
        /// base constructor, which C# calls implicitly.
        /// </summary>
        public WeltetraWSFrameworkNGDataContext()
        {
        }

        #region Crud
        #region Part Skaze
        // Begin mapped object

        #region InsertTPrincipalAAM (non Nullified )
        internal void InsertTPrincipalAAM(TPrincipalAAM instance)
        {
            // Only the insert-type operations listed are accepted. Every accepted case performs
            // the same two steps, callSgTPrincipalMAAM and then AfterInsert, and any other value
            // of SCUDOperation throws.
            switch (instance.SCUDOperation)
            {
                // InsertHistorical: WSTransactionService.InitServiceContext registers the caller so.
                case CUDOperationsEnum.InsertHistorical:
                // InsertHistorical has no statements of its own and falls through to I, so both
                // follow exactly the same path.
                case CUDOperationsEnum.I:
                    // begin T_PRINCIPAL_AAM I 
                    // table content
                    callSgTPrincipalMAAM(instance);
                    instance.AfterInsert();
                    break;
                // end T_PRINCIPAL_AAM I
                // begin T_PRINCIPAL_AAM DI 
                // table content
                case CUDOperationsEnum.Docasny_relizator_daneho_UC:
                    callSgTPrincipalMAAM(instance);
                    instance.AfterInsert();
                    break;
                // end T_PRINCIPAL_AAM DI
                default:
                    // The enum value's name goes into the message. For example, an instance with
                    // SCUDOperation U reaching this method produces "Operation U is forbidden on
                    // TPrincipalAAM".
                    throw new InvalidOperationException("Operation " + instance.SCUDOperation + " is forbidden on TPrincipalAAM");
            }
        }
        #endregion
        #region UpdateTPrincipalAAM (non Nullified )
        /// <summary>
        /// Accepts U and three named update-type operations. Each runs callSgTPrincipalMAAM
        /// followed by AfterUpdate, and every other operation throws.
        /// </summary>
        internal void UpdateTPrincipalAAM(TPrincipalAAM instance)
        {
            switch (instance.SCUDOperation)
            {
                case CUDOperationsEnum.U:
                    // begin T_PRINCIPAL_AAM U 
                    // table content
                    callSgTPrincipalMAAM(instance);
                    // AfterUpdate runs only if callSgTPrincipalMAAM returned without throwing, so
                    // the hook never runs after a failed call.
                    instance.AfterUpdate();
                    break;
                // end T_PRINCIPAL_AAM U
                // begin T_PRINCIPAL_AAM DS_U 
                // table content
                case CUDOperationsEnum.Release_relizacie_daneho_UC_alebo_spolocneho_kroku:
                    callSgTPrincipalMAAM(instance);
                    instance.AfterUpdate();
                    break;
                // end T_PRINCIPAL_AAM DS_U
                // begin T_PRINCIPAL_AAM D_AU 
                // table content
                case CUDOperationsEnum.Release_opatovneho_pouzitia_daneho_UC_alebo_spolocneho_kroku:
                    callSgTPrincipalMAAM(instance);
                    instance.AfterUpdate();
                    break;
                // end T_PRINCIPAL_AAM D_AU
                // begin T_PRINCIPAL_AAM DR_U 
                // table content
                case CUDOperationsEnum.Uitovanie_daneho_UC_alebo_spolocneho_kroku:
                    callSgTPrincipalMAAM(instance);
                    instance.AfterUpdate();
                    break;
                // end T_PRINCIPAL_AAM DR_U
                default:
                    // Insert and delete operations sent here also land in this default branch and
                    // throw InvalidOperationException.
                    throw new InvalidOperationException("Operation " + instance.SCUDOperation + " is forbidden on TPrincipalAAM");
            }
        }
        #endregion
        #region DeleteTPrincipalAAM (non Nullified )
        /// <summary>
        /// Accepts D and two named delete-type operations. Each runs callSgTPrincipalMAAM followed
        /// by AfterDelete, and any other operation throws.
        /// </summary>
        internal void DeleteTPrincipalAAM(TPrincipalAAM instance)
        {
            switch (instance.SCUDOperation)
            {
                case CUDOperationsEnum.D:
                    // begin T_PRINCIPAL_AAM D 
                    // table content
                    callSgTPrincipalMAAM(instance);
                    // The hook follows the call in every branch, so an exception from
                    // callSgTPrincipalMAAM skips AfterDelete.
                    instance.AfterDelete();
                    break;
                // end T_PRINCIPAL_AAM D
                // begin T_PRINCIPAL_AAM DS_D 
                // table content
                case CUDOperationsEnum.Zanik_relizacie_daneho_UC_alebo_spolocneho_kroku:
                    callSgTPrincipalMAAM(instance);
                    instance.AfterDelete();
                    break;
                // end T_PRINCIPAL_AAM DS_D
                // begin T_PRINCIPAL_AAM DM_UD 
                // table content
                case CUDOperationsEnum.Deaktivacia_daneho_UC_alebo_spolocneho_kroku:
                    callSgTPrincipalMAAM(instance);
                    instance.AfterDelete();
                    break;
                // end T_PRINCIPAL_AAM DM_UD
                default:
                    // The message format matches the insert and update dispatchers. Only the set
                    // of accepted operations differs between the three methods.
                    throw new InvalidOperationException("Operation " + instance.SCUDOperation + " is forbidden on TPrincipalAAM");
            }
        }
        #endregion
        // End mapped object
        #endregion
        #endregion
    }
    #endregion
#pragma warning restore 1591
}
