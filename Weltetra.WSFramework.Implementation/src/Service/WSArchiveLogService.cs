using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Transactions;
using Components.Weltetra.WSFramework.NG.DataClasses;
using Weltetra.Component.Interfaces;
using Weltetra.WSFramework.Interface;
using Weltetra.WSFramework.Transaction;

namespace Weltetra.WSFramework.Service
{
    /// <summary>
    /// Archives each request, reply or fault in SST.T_ARCHIVE_LOG, on a connection of its own and
    /// outside the caller's transaction, so a call that is rolled back keeps its log.
    /// </summary>
    [Component]
    public class WSArchiveLogService : IService, IWSArchiveLogService
    {
        private const string InsertStatement =
            "INSERT INTO SST.T_ARCHIVE_LOG (SV_CALLID, TS_CALL_TIME, NL_TYPE, SV_METHOD_NAME, BL_MESSAGE_BODY, UV_PRINCIPAL_NAME) " +
            "VALUES (@SV_CALLID, @TS_CALL_TIME, @NL_TYPE, @SV_METHOD_NAME, @BL_MESSAGE_BODY, @UV_PRINCIPAL_NAME)";

        public void Log(string callID, DateTime dtCallTime, WSLogOperationTypeEnum type, string methodName, byte[] messageBody, string principal)
        {
            var parameters = new List<IWSParameterInfo>
            {
                Parameter("SV_CALLID", callID, typeof(string)),
                Parameter("TS_CALL_TIME", dtCallTime, typeof(DateTime)),
                Parameter("NL_TYPE", type, typeof(int)),
                Parameter("SV_METHOD_NAME", methodName, typeof(string)),
                Parameter("BL_MESSAGE_BODY", messageBody, typeof(byte[])),
                Parameter("UV_PRINCIPAL_NAME", principal, typeof(string)),
            };

            using (var scope = new TransactionScope(TransactionScopeOption.Suppress))
            using (var ctx = new WeltetraWSFrameworkNGDataContext())
            {
                DbDataReader reader;
                using (ctx.DbDriver.ExecuteStatementReader(ctx.Connection, InsertStatement, parameters, out reader))
                {
                    reader.Dispose();
                }
                scope.Complete();
            }
        }

        private static IWSParameterInfo Parameter(string name, object value, Type propertyType)
        {
            return new WSParameterInfo { Name = name, Value = value, PropertyType = propertyType, Direction = ParameterDirection.Input, Nullable = true };
        }

        public void StartService()
        {
            // nothing
        }

        public void StopService()
        {
            // nothing
        }
    }
}
