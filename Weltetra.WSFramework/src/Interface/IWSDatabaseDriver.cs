using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Weltetra.WSFramework.Attributes;

namespace Weltetra.WSFramework.Interface
{
    /// <summary>
    /// Provides access to database
    /// </summary>
    public interface IWSDatabaseDriver
    {
        /// <summary>
        /// Opens database connection
        /// </summary>
        /// <param name="connectionString">Connection string</param>
        /// <returns>Opened connection</returns>
        DbConnection OpenConnection(string connectionString);

        /// <summary>
        /// Gets statement execute command string
        /// </summary>
        /// <param name="preparedStatement">Statement</param>
        /// <param name="paramInfo">Parameter info. Each parameter must contain correct value of property <see cref="IWSParameterInfo.SourcePathPart"/>. Parameter will be skipped if input type is ouput.</param>
        /// <returns>Command string</returns>
        string GetStatementCommandString(string preparedStatement, IEnumerable<IWSParameterInfo> paramInfo);

        /// <summary>
        /// Constructs the database-command-like text constructed from the procedure or function call, including sch
        /// as schema name e.g.: "dbo.usp_sp_who".
        /// </summary>
        /// <param name="schema">Schema name</param>
        /// <param name="procedureName">Procedure to call</param>
        /// <param name="paramInfo">Input parameter. Each parameter must contain correct value of property <see cref="IWSParameterInfo.SourcePathPart"/>. Parameter will be skipped if input type is ouput.</param>
        /// <returns>Command string e.g.: "dbo.usp_sp_who (@LoginName, @I);"</returns>
        string GetProcedureCommandString(string schema, string procedureName, IEnumerable<IWSParameterInfo> paramInfo);

        /// <summary>
        /// Executes reader. Command is executed in the current transaction scope.
        /// </summary>
        /// <param name="connection">Connection</param>
        /// <param name="preparedStatement">Statement</param>
        /// <param name="paramInfo">Parameter info. Each parameter must contain correct value of property <see cref="IWSParameterInfo.SourcePathPart"/>. Parameter will be skipped if input type is ouput.</param>
        /// <param name="reader">Result reader</param>
        /// <returns>Executed command</returns>
        DbCommand ExecuteStatementReader(DbConnection connection, string preparedStatement, IEnumerable<IWSParameterInfo> paramInfo, out DbDataReader reader);

        /// <summary>
        /// Executes stored procedure. Command is executed in current transaction scope.
        /// </summary>
        /// <param name="connection">Connection</param>
        /// <param name="schema">Schema name</param>
        /// <param name="procedureName">Procedure name</param>
        /// <param name="paramInfo">Parameter info. Each parameter must contain correct value of property <see cref="IWSParameterInfo.SourcePathPart"/>. Parameter will be skipped if input type is ouput.</param>
        /// <param name="reader">Result reader</param>
        /// <returns>Executed command</returns>
        DbCommand ExecuteProcedureReader(DbConnection connection, string schema, string procedureName, IEnumerable<IWSParameterInfo> paramInfo, out DbDataReader reader);

        /// <summary>
        /// Executes stored procedure with non query result. Command is executed in current transaction scope.
        /// </summary>
        /// <param name="connection">Connection</param>
        /// <param name="schema">Schema name</param>
        /// <param name="procedureName">Procedure name</param>
        /// <param name="paramInfo">Parameter info. Each parameter must contain correct value of property <see cref="IWSParameterInfo.SourcePathPart"/>. Parameter will be skipped if input type is ouput.</param>
        DbCommand ExecuteProcedureNonQuery(DbConnection connection, string schema, string procedureName, IEnumerable<IWSParameterInfo> paramInfo);

        /// <summary>
        /// Converts CSharp type value to SQL type value
        /// </summary>
        /// <param name="csharpValue">C# value</param>
        /// <param name="propertyType">C# type</param>
        /// <returns>SQL type value</returns>
        object CSharpToSQL(object csharpValue, System.Type propertyType);

        /// <summary>
        /// Converts SQL type value to CSharp type value
        /// </summary>
        /// <param name="sqlValue">SQL value</param>
        /// <param name="propertyType">C# type</param>
        /// <returns>C# type value</returns>
        object SQLToCSharp(object sqlValue, System.Type propertyType);

        /// <summary>
        /// Converts CSharp type value to SQL string.
        /// </summary>
        /// <param name="sqlValue">Value</param>
        /// <param name="propertyType">C# type</param>
        /// <returns>SQL string</returns>
        string CSharpToSQLString(object sqlValue, System.Type propertyType);

        /// <summary>
        /// Creates bulk db writer.
        /// </summary>
        /// <param name="connection">Open connection</param>
        /// <param name="tableName">Name of the temporary table where data are written.</param>
        /// <returns>Db writer</returns>
        IWSBulkDbWriter CreateBulkDbWriter(DbConnection connection, string tableName);

        /// <summary>
        /// Creates bulk db writer.
        /// </summary>
        /// <param name="connection">Open connection</param>
        /// <param name="tableName">Name of the temporary table where data are written.</param>
        /// <param name="columns">Columns metadata</param>
        /// <returns>Db writer</returns>
        IWSBulkDbWriter CreateBulkDbWriter(DbConnection connection, string tableName, DataColumn[] columns);

        /// <summary>
        /// Checks SQL exception produced by failed database command execution against the database. 
        /// </summary>
        /// <param name="ex">Exception thrown by db driver</param>
        void CheckSQLException(System.Exception ex);

        /// <summary>
        /// Checks SQL response for a custom SQL exception.
        /// </summary>
        /// <param name="response">Procedure call result.</param>
        void CheckSQLException(IWSProcedureResultset response);

        /// <summary>
        /// Translates an RQL query against the given view into a command on the connection.
        /// Parameters created for the command are added to paramList, which must be a mutable list
        /// because the signature takes IList rather than IEnumerable.
        /// </summary>
        System.Data.Common.DbCommand RqlToSqlCommand
            (System.Data.Common.DbConnection connection,
            string view,
            IRql rql,
            System.Collections.Generic.IList<IWSParameterInfo> paramList);
    }
}
