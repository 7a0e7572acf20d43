using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Text;
using MySqlConnector;
using Weltetra.Component.Interfaces;
using Weltetra.WSFramework.Attributes;
using Weltetra.WSFramework.Exceptions;
using Weltetra.WSFramework.Interface;

namespace Weltetra.WSFramework.DbDriver
{
    /// <summary>
    /// Database driver for MariaDB (and MySQL) over MySqlConnector. WSDataContext picks it by the
    /// connection string's providerName "Weltetra.WSFramework.DbDriver.WSDatabaseDriverMariaDb".
    /// A schema name of a procedure is a MariaDB database (SST, AAM). A connection opened inside a
    /// System.Transactions scope enlists in it.
    /// </summary>
    [Component]
    public class WSDatabaseDriverMariaDb : IComponent, IWSDatabaseDriver
    {
        /// <summary>
        /// Name of the standard output that carries the procedure's error code; 0 or null is
        /// success.
        /// </summary>
        public const string ErrorParameterName = "ERROR";

        /// <summary>
        /// Name of the standard output that carries the error's parameters.
        /// </summary>
        public const string ParamsParameterName = "PARAMS";

        /// <summary>
        /// Name of the standard output that carries debug text.
        /// </summary>
        public const string DebugParameterName = "DEBUG";

        #region Connection and commands

        public DbConnection OpenConnection(string connectionString)
        {
            var connection = new MySqlConnection(connectionString);
            connection.Open();
            return connection;
        }

        public string GetStatementCommandString(string preparedStatement, IEnumerable<IWSParameterInfo> paramInfo)
        {
            var sb = new StringBuilder(preparedStatement);
            foreach (var p in paramInfo.Where(p => p.Direction != ParameterDirection.Output))
            {
                sb.AppendFormat(" @{0} = {1};", p.Name, CSharpToSQLString(p.Value, p.PropertyType));
            }
            return sb.ToString();
        }

        /// <summary>
        /// The call as it could be typed into a client: outputs as @NAME, inputs as literals, e.g.
        /// "CALL SST.SP_RELEASE_LOCK(@ERROR, @PARAMS, @DEBUG, 'job1')".
        /// </summary>
        public string GetProcedureCommandString(string schema, string procedureName, IEnumerable<IWSParameterInfo> paramInfo)
        {
            var args = paramInfo.Select(p => p.Direction == ParameterDirection.Output ? "@" + p.Name : CSharpToSQLString(p.Value, p.PropertyType));
            return string.Format("CALL {0}({1})", GetProcedureName(schema, procedureName), string.Join(", ", args));
        }

        public DbCommand ExecuteStatementReader(DbConnection connection, string preparedStatement, IEnumerable<IWSParameterInfo> paramInfo, out DbDataReader reader)
        {
            DbCommand command = CreateCommand(connection, CommandType.Text, preparedStatement, paramInfo.Where(p => p.Direction != ParameterDirection.Output));
            reader = command.ExecuteReader();
            return command;
        }

        public DbCommand ExecuteProcedureReader(DbConnection connection, string schema, string procedureName, IEnumerable<IWSParameterInfo> paramInfo, out DbDataReader reader)
        {
            DbCommand command = CreateCommand(connection, CommandType.StoredProcedure, GetProcedureName(schema, procedureName), paramInfo);
            reader = command.ExecuteReader();
            return command;
        }

        public DbCommand ExecuteProcedureNonQuery(DbConnection connection, string schema, string procedureName, IEnumerable<IWSParameterInfo> paramInfo)
        {
            DbCommand command = CreateCommand(connection, CommandType.StoredProcedure, GetProcedureName(schema, procedureName), paramInfo);
            command.ExecuteNonQuery();
            return command;
        }

        private static string GetProcedureName(string schema, string procedureName)
        {
            return string.IsNullOrEmpty(schema) ? procedureName : schema + "." + procedureName;
        }

        /// <summary>
        /// Adds the parameters in the given order, so the command's parameter positions are those
        /// of paramInfo (WSProcedureResultset reads them back by position). Output values are
        /// filled in by MySqlConnector once the call's results have been read.
        /// </summary>
        private DbCommand CreateCommand(DbConnection connection, CommandType commandType, string commandText, IEnumerable<IWSParameterInfo> paramInfo)
        {
            DbCommand command = connection.CreateCommand();
            command.CommandType = commandType;
            command.CommandText = commandText;
            foreach (var p in paramInfo)
            {
                DbParameter parameter = command.CreateParameter();
                parameter.ParameterName = p.Name;
                parameter.Direction = p.Direction;
                if (p.Direction != ParameterDirection.Output)
                {
                    parameter.Value = CSharpToSQL(p.Value, p.PropertyType);
                }
                command.Parameters.Add(parameter);
            }
            return command;
        }

        #endregion

        #region Value conversion

        public object CSharpToSQL(object csharpValue, Type propertyType)
        {
            if (csharpValue == null)
            {
                return DBNull.Value;
            }
            if (csharpValue is char)
            {
                return csharpValue.ToString();
            }
            if (csharpValue is Guid)
            {
                // UU_* columns and parameters are CHAR(36).
                return ((Guid)csharpValue).ToString("D");
            }
            if (csharpValue is Enum)
            {
                return System.Convert.ToInt64(csharpValue, CultureInfo.InvariantCulture);
            }
            Stream stream = csharpValue as Stream;
            if (stream != null)
            {
                using (var buffer = new MemoryStream())
                {
                    stream.CopyTo(buffer);
                    return buffer.ToArray();
                }
            }
            return csharpValue;
        }

        /// <summary>
        /// CLR type of each framework type marker: WSDataContext and WSProcedureResultset pass a
        /// property's marker (its PropertyTypeAttribute, e.g. IIntType for an int?).
        /// </summary>
        private static readonly Dictionary<Type, Type> ClrTypes = new Dictionary<Type, Type>
        {
            { typeof(IStringType), typeof(string) }, { typeof(IBooleanType), typeof(bool) },
            { typeof(IDateTimeType), typeof(DateTime) }, { typeof(IIntType), typeof(int) },
            { typeof(IDecimalType), typeof(decimal) }, { typeof(ILongType), typeof(long) },
            { typeof(IShortType), typeof(short) }, { typeof(IFloatType), typeof(float) },
            { typeof(IDoubleType), typeof(double) }, { typeof(IByteType), typeof(byte) },
            { typeof(ICharType), typeof(char) }, { typeof(IEnumType), typeof(int) },
            { typeof(IUnsignedLongType), typeof(ulong) }, { typeof(IUnsignedIntType), typeof(uint) },
            { typeof(IUnsignedShortType), typeof(ushort) }, { typeof(IGuidType), typeof(Guid) },
            { typeof(IBinaryType), typeof(byte[]) },
        };

        /// <summary>
        /// Converts to the CLR type of the framework type marker propertyType (or to propertyType
        /// itself when it is a CLR type). DBNull becomes null. Integers come back in the width the
        /// server chose (an INT output as BIGINT), CHAR(36) as a Guid or a string, so values are
        /// converted. A property without marker (a Stream, e.g. BL_DATA) gets a BLOB as a Stream.
        /// </summary>
        public object SQLToCSharp(object sqlValue, Type propertyType)
        {
            if (sqlValue == null || sqlValue is DBNull)
            {
                return null;
            }
            Type type;
            if (propertyType == null)
            {
                type = sqlValue is byte[] ? typeof(Stream) : sqlValue.GetType();
            }
            else if (!ClrTypes.TryGetValue(propertyType, out type))
            {
                type = Nullable.GetUnderlyingType(propertyType) ?? propertyType;
            }
            if (type.IsInstanceOfType(sqlValue))
            {
                return sqlValue;
            }
            if (type == typeof(Stream))
            {
                byte[] bytes = sqlValue as byte[] ?? Encoding.UTF8.GetBytes(sqlValue.ToString());
                return new MemoryStream(bytes, false);
            }
            if (type == typeof(Guid))
            {
                byte[] bytes = sqlValue as byte[];
                return bytes != null && bytes.Length == 16 ? new Guid(bytes) : new Guid(sqlValue.ToString());
            }
            if (type == typeof(char))
            {
                return sqlValue.ToString()[0];
            }
            if (type == typeof(string))
            {
                byte[] bytes = sqlValue as byte[];
                return bytes != null ? Encoding.UTF8.GetString(bytes) : System.Convert.ToString(sqlValue, CultureInfo.InvariantCulture);
            }
            if (type.IsEnum)
            {
                return Enum.ToObject(type, System.Convert.ToInt64(sqlValue, CultureInfo.InvariantCulture));
            }
            return System.Convert.ChangeType(sqlValue, type, CultureInfo.InvariantCulture);
        }

        public string CSharpToSQLString(object sqlValue, Type propertyType)
        {
            if (sqlValue == null || sqlValue is DBNull)
            {
                return "NULL";
            }
            if (sqlValue is DateTime)
            {
                return "'" + ((DateTime)sqlValue).ToString("yyyy-MM-dd HH:mm:ss.ffffff", CultureInfo.InvariantCulture) + "'";
            }
            if (sqlValue is bool)
            {
                return (bool)sqlValue ? "1" : "0";
            }
            if (sqlValue is Stream || sqlValue is byte[])
            {
                return "<binary>";
            }
            if (sqlValue is string || sqlValue is char || sqlValue is Guid)
            {
                return "'" + sqlValue.ToString().Replace("\\", "\\\\").Replace("'", "''") + "'";
            }
            return System.Convert.ToString(CSharpToSQL(sqlValue, propertyType), CultureInfo.InvariantCulture);
        }

        #endregion

        #region Errors

        /// <summary>
        /// Always throws: framework exceptions (among them the one CheckSQLException(response)
        /// raised inside the caller's try) go on unchanged, database errors become an
        /// infrastructure exception that keeps the server's error as its inner exception, and any
        /// other exception goes on unchanged.
        /// </summary>
        public void CheckSQLException(Exception ex)
        {
            if (ex is DbException)
            {
                throw new WSInfrastructureException(typeof(Exceptions.Properties.WSInfrastructureError.ErrSQLInfrastructure), ex);
            }
            ExceptionDispatchInfo.Capture(ex).Throw();
        }

        /// <summary>
        /// A procedure reports a failure through its ERROR output (non-zero code), with the
        /// error's parameters in PARAMS and debug text in DEBUG.
        /// </summary>
        public void CheckSQLException(IWSProcedureResultset response)
        {
            int? error = (int?)response.GetParameterValue(ErrorParameterName);
            if (error.HasValue && error.Value != 0)
            {
                string parameters = (string)response.GetParameterValue(ParamsParameterName);
                string debug = (string)response.GetParameterValue(DebugParameterName);
                throw new WSInfrastructureException(typeof(Exceptions.Properties.WSInfrastructureError.ErrSQLInfrastructure),
                    new DataException(string.Format("Procedure error {0}: {1}{2}", error.Value, parameters,
                        string.IsNullOrEmpty(debug) ? "" : " (" + debug + ")")));
            }
        }

        #endregion

        #region Not used with this driver

        /// <summary>
        /// Nothing in the framework writes in bulk; MariaDB would use LOAD DATA.
        /// </summary>
        public IWSBulkDbWriter CreateBulkDbWriter(DbConnection connection, string tableName)
        {
            throw new NotSupportedException("Bulk writing is not supported by " + GetType().FullName);
        }

        public IWSBulkDbWriter CreateBulkDbWriter(DbConnection connection, string tableName, DataColumn[] columns)
        {
            throw new NotSupportedException("Bulk writing is not supported by " + GetType().FullName);
        }

        /// <summary>
        /// RQL reaches the services as condition entities (RQLParser), not as SQL.
        /// </summary>
        public DbCommand RqlToSqlCommand(DbConnection connection, string view, IRql rql, IList<IWSParameterInfo> paramList)
        {
            throw new NotSupportedException("RQL to SQL translation is not supported by " + GetType().FullName);
        }

        #endregion
    }
}
