/*
 * Maps create, update, delete and search requests for two SST entity types onto stored procedure
 * wrappers in the SST schema. The Insert, Update and Delete methods check the entity's
 * SCUDOperation against an allowed set, send the entity through the matching M procedure call, and
 * then run the entity's After hook. The callSg…SSST methods run the S procedure for a search,
 * write the returned id values back onto the entity and return the rows read as entities. Each
 * call passes a property only when its Specified flag is set and reads results back by parameter
 * position, so the wrapper signatures and the positions read back must stay in step.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using Components.Weltetra.WSFramework.NG.DataInterfaces.SST;
using Components.Weltetra.WSFramework.NG.DataInterfaces.StandardObjectTypes;
using Weltetra.Component.Interfaces;
using Weltetra.WSFramework.Attributes;
using Weltetra.WSFramework.DataInterfaces.StandardObjectTypes;
using Weltetra.WSFramework.Entity;
using Weltetra.WSFramework.Transaction;

namespace Components.Weltetra.WSFramework.NG.DataClasses
{
  [DbConnectionAttribute("Components.Weltetra.WSFramework.NG.ConnectionString")]
  [ComponentAttribute()]
  public partial class WeltetraWSFrameworkNGDataContext: WSDataContext
  {
    #region Standard business method call for 'SG_C_MESSAGE_SEVERITY_S'

    /// <summary>
    /// Accepts only the two insert operations; both branches are identical, so only the instance's
    /// own fields, read inside the M call, can make them behave differently. The After hook runs
    /// only once the M call has returned.
    /// </summary>
    internal void InsertCMessageSeveritySST(CMessageSeveritySST instance)
    {
      // Any other SCUDOperation value, including an update or delete one, falls to the default
      // branch and throws before any procedure call is made.
      switch (instance.SCUDOperation)
      {
        case global::Weltetra.WSFramework.Interface.Entity.CUDOperationsEnum.SInsert:
          callSgCMessageSeverityMSST(instance);
          instance.AfterInsert();
          break;
        case global::Weltetra.WSFramework.Interface.Entity.CUDOperationsEnum.SInsertWithTidDateInsert:
          callSgCMessageSeverityMSST(instance);
          instance.AfterInsert();
          break;
        default:
          // The message includes the rejected operation, for example "Operation SUpdate is
          // forbidden on CMessageSeveritySST".
          throw new InvalidOperationException("Operation " + instance.SCUDOperation + " is forbidden on CMessageSeveritySST");
      }
    }

    /// <summary>
    /// Accepts a plain update and three activate or deactivate variants; each sends the same
    /// instance through the M call and then runs AfterUpdate.
    /// </summary>
    internal void UpdateCMessageSeveritySST(CMessageSeveritySST instance)
    {
      switch (instance.SCUDOperation)
      {
        case global::Weltetra.WSFramework.Interface.Entity.CUDOperationsEnum.SUpdate:
          callSgCMessageSeverityMSST(instance);
          instance.AfterUpdate();
          break;
        case global::Weltetra.WSFramework.Interface.Entity.CUDOperationsEnum.SDeactivateRecord:
          callSgCMessageSeverityMSST(instance);
          instance.AfterUpdate();
          break;
        case global::Weltetra.WSFramework.Interface.Entity.CUDOperationsEnum.SDeactivateRecordWithPlacelock:
          callSgCMessageSeverityMSST(instance);
          instance.AfterUpdate();
          break;
        case global::Weltetra.WSFramework.Interface.Entity.CUDOperationsEnum.SActivateRecordWithPlacelock:
          callSgCMessageSeverityMSST(instance);
          instance.AfterUpdate();
          break;
        default:
          throw new InvalidOperationException("Operation " + instance.SCUDOperation + " is forbidden on CMessageSeveritySST");
      }
    }

    /// <summary>
    /// Accepts three delete variants, including a physical delete, and calls AfterDelete after the
    /// M call. As with insert and update, the switch itself passes nothing operation-specific to
    /// the procedure.
    /// </summary>
    internal void DeleteCMessageSeveritySST(CMessageSeveritySST instance)
    {
      switch (instance.SCUDOperation)
      {
        case global::Weltetra.WSFramework.Interface.Entity.CUDOperationsEnum.SDelete:
          callSgCMessageSeverityMSST(instance);
          instance.AfterDelete();
          break;
        case global::Weltetra.WSFramework.Interface.Entity.CUDOperationsEnum.SDeleteWithTidDateDelete:
          callSgCMessageSeverityMSST(instance);
          instance.AfterDelete();
          break;
        case global::Weltetra.WSFramework.Interface.Entity.CUDOperationsEnum.SDeletePhysically:
          callSgCMessageSeverityMSST(instance);
          instance.AfterDelete();
          break;
        default:
          throw new InvalidOperationException("Operation " + instance.SCUDOperation + " is forbidden on CMessageSeveritySST");
      }
    }

    /// <summary>
    /// Internal call to SG_C_MESSAGE_SEVERITY_S procedure.
    /// </summary>
    public IList<CMessageSeveritySST> callSgCMessageSeveritySSST(CMessageSeveritySST instance)
    {
      // These locals receive the procedure's output parameters; C# requires them to be declared
      // before the out arguments can use them.
      int? sgError = default(int?);
      string sgParams = null;
      string sgDebug = null;
      // The two id values are in-out parameters, so they go through ref locals. If a flag is
      // unset, null is sent; for example, an unset NlTidStateId sends null rather than 0.
      int? nlTidStateId = instance.NlTidStateIdSpecified ? instance.NlTidStateId : default(int?);
      long? njTidStateSid = instance.NjTidStateSidSpecified ? instance.NjTidStateSid : default(long?);

      try
      {
        // Every optional argument follows the same rule: its value is sent only when the matching
        // Specified flag is true, and null otherwise. This way the procedure can tell an absent
        // filter from a zero or empty one.
        using (WSProcedureResultset wsResultset = SG_C_MESSAGE_SEVERITY_S(
          instance.FlagsSSpecified ? instance.FlagsS : null, instance.HistoricalSpecified ? instance.Historical : default(int?), instance.PlacelockSpecified ? instance.Placelock : default(int?), out sgError, out sgParams, out sgDebug, instance.SvCallidSpecified ? instance.SvCallid : null, instance.TidSpecified ? instance.Tid : default(long?), instance.ThWhenSpecified ? instance.ThWhen : default(DateTime?), instance.TwWhenSpecified ? instance.TwWhen : default(DateTime?), instance.ImplAliasSpecified ? instance.ImplAlias : null, instance.SvExternalCodeSpecified ? instance.SvExternalCode : null, ref nlTidStateId, ref njTidStateSid))
        {
          // Output values are read from the result set by zero-based position in the wrapper's
          // parameter list: ERROR is at 3, PARAMS at 4, DEBUG at 5, and the two id values at 12
          // and 13. Adding or reordering a wrapper parameter shifts these positions.
          sgError = (int?)wsResultset.GetParameterValue(3);
          sgParams = (string)wsResultset.GetParameterValue(4);
          sgDebug = (string)wsResultset.GetParameterValue(5);
          nlTidStateId = (int?)wsResultset.GetParameterValue(12);
          njTidStateSid = (long?)wsResultset.GetParameterValue(13);
          // The id values returned by the procedure overwrite the entity's values. This happens
          // before the error check, so the entity already holds them if CheckSQLException then
          // raises an error.
          instance.NlTidStateId = nlTidStateId;
          instance.NjTidStateSid = njTidStateSid;
          // The procedure's error state is checked before the rows are read. The rows are then
          // mapped to CMessageSeveritySST while the result set is still open, inside the using
          // block.
          DbDriver.CheckSQLException(wsResultset); return wsResultset.ReadNextResult<CMessageSeveritySST>();
        }
      }
      catch (Exception ex)
      {
        // Every exception, whether from the call, the casts or the reading, is passed to
        // CheckSQLException instead of being rethrown here.
        DbDriver.CheckSQLException(ex);
      }

      // If CheckSQLException returns without throwing, the method returns null, so callers must
      // allow for a null list.
      return null;
    }

    /// <summary>
    /// The attributes name the schema and procedure. Each DbParameter gives the database parameter
    /// name and its direction, and DbResult names the entity type for the rows.
    /// </summary>
    [DbProcedure(SchemaName = "SST", ProcedureName = "SG_C_MESSAGE_SEVERITY_S")]
    [DbResult(typeof(CMessageSeveritySST))]
    public WSProcedureResultset SG_C_MESSAGE_SEVERITY_S(
      [DbParameter("FLAGS_S", typeof(IBlockDBFWGeneratedProcedureSTechnicalModesPropertyInterface.IFlagsS), true,
        ParameterDirection.Input)]
        string FlagsS,
      [DbParameter("HISTORICAL", typeof(IBlockDBFWGeneratedProcedureSTechnicalModesPropertyInterface.IHistorical), true,
        ParameterDirection.Input)]
        int? Historical,
      [DbParameter("PLACELOCK", typeof(IBlockDBFWGeneratedProcedureSTechnicalModesPropertyInterface.IPlacelock), true,
        ParameterDirection.Input)]
        int? Placelock,
      [DbParameter("ERROR", typeof(IBlockDBFWStandardProcedureErrorHandlingPropertyInterface.IError), true, ParameterDirection.Output)]
        out int? Error,
      [DbParameter("PARAMS", typeof(IBlockDBFWStandardProcedureErrorHandlingPropertyInterface.IParams), true, ParameterDirection.Output)]
        out string Params,
      [DbParameter("DEBUG", typeof(IBlockDBFWStandardProcedureErrorHandlingPropertyInterface.IDebug), true, ParameterDirection.Output)]
        out string Debug,
      [DbParameter("SV_CALLID", typeof(IBlockDBNGStandardProcedureTIDAttributesPropertyInterface.ISvCallid), true,
        ParameterDirection.Input)]
        string SvCallid,
      [DbParameter("TID", typeof(IBlockDBNGStandardProcedureTIDAttributesPropertyInterface.ITid), true, ParameterDirection.Input)]
        long? Tid,
      [DbParameter("TH_WHEN", typeof(IBlockDBNGStandardProcedureTimeSearchAttributesPropertyInterface.IThWhen), true,
        ParameterDirection.Input)]
        DateTime? ThWhen,
      [DbParameter("TW_WHEN", typeof(IBlockDBNGStandardProcedureTimeSearchAttributesPropertyInterface.ITwWhen), true,
        ParameterDirection.Input)]
        DateTime? TwWhen,
      [DbParameter("IMPL_ALIAS", typeof(IDBNGEnumPropertyInterface.IImplAlias), true, ParameterDirection.Input)]
        string ImplAlias,
      [DbParameter("SV_EXTERNAL_CODE", typeof(IDBNGEnumPropertyInterface.ISvExternalCode), true, ParameterDirection.Input)]
        string SvExternalCode,
      [DbParameter("NL_TID_STATE_ID", typeof(ICMessageSeverityPropertyInterface.INlTidStateId), true, ParameterDirection.InputOutput)]
        ref int? NlTidStateId,
      [DbParameter("NJ_TID_STATE_SID", typeof(ICMessageSeverityPropertyInterface.INjTidStateSid), true, ParameterDirection.InputOutput)]
        ref long? NjTidStateSid)
    {
      // These out parameters must be assigned before the method returns. The values set here are
      // only placeholders; the real outputs are read later through GetParameterValue.
      Error = default(int?);
      Params = null;
      Debug = null;

      // The reflection handle of this method is passed along with the arguments in exactly the
      // order they are declared, so ExecuteProcedure gets both the attributed method and the
      // matching values.
      return ExecuteProcedure((MethodInfo)MethodBase.GetCurrentMethod(), FlagsS, Historical, Placelock, Error, Params, Debug, SvCallid, Tid, ThWhen, TwWhen, ImplAlias, SvExternalCode, NlTidStateId, NjTidStateSid);
    }

    /// <summary>
    /// Runs the M procedure for an insert, update or delete. The procedure writes back the new Iid
    /// and the two id values onto the instance, and no rows are read.
    /// </summary>
    public void callSgCMessageSeverityMSST(CMessageSeveritySST instance)
    {
      long? iid = default(long?);
      int? sgError = default(int?);
      string sgParams = null;
      string sgDebug = null;
      // The same Specified rule applies to the in-out id values: an unset flag sends null through
      // the ref argument.
      int? nlTidStateId = instance.NlTidStateIdSpecified ? instance.NlTidStateId : default(int?);
      long? njTidStateSid = instance.NjTidStateSidSpecified ? instance.NjTidStateSid : default(long?);

      try
      {
        // Oper, FlagsM and the ThFrom/ThTo business times come from the instance. The Insert,
        // Update and Delete methods pass no other operation data.
        using (WSProcedureResultset wsResultset = SG_C_MESSAGE_SEVERITY_M(
          instance.OperSpecified ? instance.Oper : default(char?), instance.FlagsMSpecified ? instance.FlagsM : null, instance.ThFromSpecified ? instance.ThFrom : default(DateTime?), instance.ThToSpecified ? instance.ThTo : default(DateTime?), out iid, out sgError, out sgParams, out sgDebug, instance.SvCallidSpecified ? instance.SvCallid : null, instance.TidSpecified ? instance.Tid : default(long?), instance.ImplAliasSpecified ? instance.ImplAlias : null, instance.SvExternalCodeSpecified ? instance.SvExternalCode : null, ref nlTidStateId, ref njTidStateSid))
        {
          // Positions follow the M wrapper's parameter order: IID at 4, ERROR at 5, PARAMS at 6,
          // DEBUG at 7, and the two id values at 12 and 13.
          iid = (long?)wsResultset.GetParameterValue(4);
          sgError = (int?)wsResultset.GetParameterValue(5);
          sgParams = (string)wsResultset.GetParameterValue(6);
          sgDebug = (string)wsResultset.GetParameterValue(7);
          nlTidStateId = (int?)wsResultset.GetParameterValue(12);
          njTidStateSid = (long?)wsResultset.GetParameterValue(13);
          // Iid is always overwritten, even with null if the procedure returns none, and the same
          // holds for both id values.
          instance.Iid = iid;
          instance.NlTidStateId = nlTidStateId;
          instance.NjTidStateSid = njTidStateSid;
          // There is no result to return, so the error check is the last step. If it throws, the
          // After hook in the calling method does not run.
          DbDriver.CheckSQLException(wsResultset);
        }
      }
      catch (Exception ex)
      {
        // If CheckSQLException returns without throwing, this method returns normally and the
        // calling Insert, Update or Delete method still runs its After hook.
        DbDriver.CheckSQLException(ex);
      }
    }

    /// <summary>
    /// This M wrapper has no DbResult attribute because the procedure is used only for its output
    /// parameters.
    /// </summary>
    [DbProcedure(SchemaName = "SST", ProcedureName = "SG_C_MESSAGE_SEVERITY_M")]
    public WSProcedureResultset SG_C_MESSAGE_SEVERITY_M(
      [DbParameter("OPER", typeof(IBlockDBFWGeneratedProcedureMTechnicalModesPropertyInterface.IOper), true, ParameterDirection.Input)
      ] char? Oper,
      [DbParameter("FLAGS_M", typeof(IBlockDBFWGeneratedProcedureMTechnicalModesPropertyInterface.IFlagsM), true, ParameterDirection.Input)
      ] string FlagsM,
      [DbParameter("TH_FROM", typeof(IBlockDBFWHistoricalTableBusinessTimesPropertyInterface.IThFrom), true, ParameterDirection.Input)]
        DateTime? ThFrom,
      [DbParameter("TH_TO", typeof(IBlockDBFWHistoricalTableBusinessTimesPropertyInterface.IThTo), true, ParameterDirection.Input)]
        DateTime? ThTo,
      [DbParameter("IID", typeof(IBlockDBFWHistoricalTableIIDPropertyInterface.IIid), true, ParameterDirection.Output)]
        out long? Iid,
      [DbParameter("ERROR", typeof(IDBFWStandardProcedureErrorHandlingPropertyInterface.IError), true, ParameterDirection.Output)]
        out int? Error,
      [DbParameter("PARAMS", typeof(IDBFWStandardProcedureErrorHandlingPropertyInterface.IParams), true, ParameterDirection.Output)]
        out string Params,
      [DbParameter("DEBUG", typeof(IDBFWStandardProcedureErrorHandlingPropertyInterface.IDebug), true, ParameterDirection.Output)]out String Debug,
      [DbParameter("SV_CALLID", typeof(IBlockDBNGStandardProcedureTIDAttributesPropertyInterface.ISvCallid), true, ParameterDirection.Input)]String SvCallid,
      [DbParameter("TID", typeof(IBlockDBNGStandardProcedureTIDAttributesPropertyInterface.ITid), true, ParameterDirection.Input)]Int64? Tid,
      [DbParameter("IMPL_ALIAS", typeof(IDBNGEnumPropertyInterface.IImplAlias), true, ParameterDirection.Input)]String ImplAlias,
      [DbParameter("SV_EXTERNAL_CODE", typeof(IDBNGEnumPropertyInterface.ISvExternalCode), true, ParameterDirection.Input)]String SvExternalCode,
      [DbParameter("NL_TID_STATE_ID", typeof(ICMessageSeverityPropertyInterface.INlTidStateId), true, ParameterDirection.InputOutput)]ref Nullable<Int32> NlTidStateId,
      [DbParameter("NJ_TID_STATE_SID", typeof(ICMessageSeverityPropertyInterface.INjTidStateSid), true, ParameterDirection.InputOutput)]ref Nullable<Int64> NjTidStateSid
    )
    {
      // These placeholders satisfy the out-parameter rule; ExecuteProcedure receives them as
      // values, not as references.
      Iid = default(Nullable<Int64>);
      Error = default(Nullable<Int32>);
      Params = null;
      Debug = null;

      // The argument order must match the declared parameter order, because
      // callSgCMessageSeverityMSST reads outputs back by that position.
      return ExecuteProcedure((MethodInfo)MethodBase.GetCurrentMethod(), Oper, FlagsM, ThFrom, ThTo, Iid, Error, Params, Debug, SvCallid, Tid, ImplAlias, SvExternalCode, NlTidStateId, NjTidStateSid);
    }
    #endregion

    #region Standard business method call for 'SG_C_TABLE_S'

    /// <summary>
    /// Same rules as the message-severity insert: only the two insert operations are allowed, and
    /// AfterInsert follows the M call.
    /// </summary>
    internal void InsertCTableSST(CTableSST instance)
    {
      switch (instance.SCUDOperation)
      {
        case global::Weltetra.WSFramework.Interface.Entity.CUDOperationsEnum.SInsert:
          callSgCTableMSST(instance);
          instance.AfterInsert();
          break;
        case global::Weltetra.WSFramework.Interface.Entity.CUDOperationsEnum.SInsertWithTidDateInsert:
          callSgCTableMSST(instance);
          instance.AfterInsert();
          break;
        default:
          throw new InvalidOperationException("Operation " + instance.SCUDOperation + " is forbidden on CTableSST");
      }
    }

    /// <summary>
    /// Same accepted set as the message-severity update: a plain update and the three activate or
    /// deactivate variants.
    /// </summary>
    internal void UpdateCTableSST(CTableSST instance)
    {
      switch (instance.SCUDOperation)
      {
        case global::Weltetra.WSFramework.Interface.Entity.CUDOperationsEnum.SUpdate:
          callSgCTableMSST(instance);
          instance.AfterUpdate();
          break;
        case global::Weltetra.WSFramework.Interface.Entity.CUDOperationsEnum.SDeactivateRecord:
          callSgCTableMSST(instance);
          instance.AfterUpdate();
          break;
        case global::Weltetra.WSFramework.Interface.Entity.CUDOperationsEnum.SDeactivateRecordWithPlacelock:
          callSgCTableMSST(instance);
          instance.AfterUpdate();
          break;
        case global::Weltetra.WSFramework.Interface.Entity.CUDOperationsEnum.SActivateRecordWithPlacelock:
          callSgCTableMSST(instance);
          instance.AfterUpdate();
          break;
        default:
          throw new InvalidOperationException("Operation " + instance.SCUDOperation + " is forbidden on CTableSST");
      }
    }

    /// <summary>
    /// Same three delete variants as the message-severity delete; any other operation throws before
    /// a procedure call.
    /// </summary>
    internal void DeleteCTableSST(CTableSST instance)
    {
      switch (instance.SCUDOperation)
      {
        case global::Weltetra.WSFramework.Interface.Entity.CUDOperationsEnum.SDelete:
          callSgCTableMSST(instance);
          instance.AfterDelete();
          break;
        case global::Weltetra.WSFramework.Interface.Entity.CUDOperationsEnum.SDeleteWithTidDateDelete:
          callSgCTableMSST(instance);
          instance.AfterDelete();
          break;
        case global::Weltetra.WSFramework.Interface.Entity.CUDOperationsEnum.SDeletePhysically:
          callSgCTableMSST(instance);
          instance.AfterDelete();
          break;
        default:
          throw new InvalidOperationException("Operation " + instance.SCUDOperation + " is forbidden on CTableSST");
      }
    }

    /// <summary>
    /// Internal call to SG_C_TABLE_S procedure.
    /// </summary>
    public IList<CTableSST> callSgCTableSSST(CTableSST instance)
    {
      // The search follows the message-severity pattern, but the table procedure takes a longer
      // list of filters.
      int? sgError = default(int?);
      string sgParams = null;
      string sgDebug = null;
      // The table's id values are in-out parameters; when unset, null is sent through the ref
      // arguments.
      int? nlTableId = instance.NlTableIdSpecified ? instance.NlTableId : default(int?);
      long? njTableSid = instance.NjTableSidSpecified ? instance.NjTableSid : default(long?);

      try
      {
        // The id values sit before the descriptive filters in the argument list, for example
        // SvSchema, SvName, the package and logical names, and LvEnum. An unset LvEnum sends null
        // rather than false.
        using (WSProcedureResultset wsResultset = SG_C_TABLE_S(
          instance.FlagsSSpecified ? instance.FlagsS : null, instance.HistoricalSpecified ? instance.Historical : default(int?), instance.PlacelockSpecified ? instance.Placelock : default(int?), out sgError, out sgParams, out sgDebug, instance.SvCallidSpecified ? instance.SvCallid : null, instance.TidSpecified ? instance.Tid : default(long?), instance.ThWhenSpecified ? instance.ThWhen : default(DateTime?), instance.TwWhenSpecified ? instance.TwWhen : default(DateTime?), instance.ImplAliasSpecified ? instance.ImplAlias : null, ref nlTableId, ref njTableSid, instance.SvSchemaSpecified ? instance.SvSchema : null, instance.SvNameSpecified ? instance.SvName : null, instance.UvPackageNameSpecified ? instance.UvPackageName : null, instance.UvFullPackageNameSpecified ? instance.UvFullPackageName : null, instance.UvLogicalNameSpecified ? instance.UvLogicalName : null, instance.LvEnumSpecified ? instance.LvEnum : default(bool?), instance.SvExternalCodeSpecified ? instance.SvExternalCode : null))
        {
          // ERROR, PARAMS and DEBUG are at positions 3 to 5. The id values are at 11 and 12, one
          // position earlier than in the message-severity search, because SvExternalCode comes
          // after them in this list.
          sgError = (int?)wsResultset.GetParameterValue(3);
          sgParams = (string)wsResultset.GetParameterValue(4);
          sgDebug = (string)wsResultset.GetParameterValue(5);
          nlTableId = (int?)wsResultset.GetParameterValue(11);
          njTableSid = (long?)wsResultset.GetParameterValue(12);
          instance.NlTableId = nlTableId;
          instance.NjTableSid = njTableSid;
          // The returned id values are already on the instance when the error check runs, and the
          // rows are mapped to CTableSST only if the check passes.
          DbDriver.CheckSQLException(wsResultset); return wsResultset.ReadNextResult<CTableSST>();
        }
      }
      catch (Exception ex)
      {
        // Failures are handed to CheckSQLException in the same way as in the message-severity
        // search.
        DbDriver.CheckSQLException(ex);
      }

      // If CheckSQLException returns without throwing, null is returned, so callers must check for
      // it before using the list.
      return null;
    }
    #endregion
  }
}
