namespace Weltetra.WSFramework.Transaction
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Data.Common;
    using Weltetra.WSFramework.Attributes;
    using Weltetra.WSFramework.Interface;
    using Weltetra.Gems.Trace;
    using System.Reflection;
    using Weltetra.Component.Interfaces;
    using Weltetra.WSFramework.IoC;
    using System.Data;

	/// <summary>
	/// Information about one column return from SQL query.
	/// </summary>
    class WSColumnInfo
    {
        public PropertyInfo Property;
        public Type PropertyType;
        public int ColumnOrdinal;
    }

    /// <summary>
    /// Result-set of one procedure
    /// </summary>
    public class WSProcedureResultset : IWSProcedureResultset, IDisposable
    {
        private DbDataReader _reader;
        private DbCommand _command;
        private IWSDatabaseDriver _driver;
        private List<IWSParameterInfo> _paramList;
        private OperationStopwatch _traceOperation;	// trace operation for in/out params

        private List<WSColumnInfo> _columns;

        private ITypeMetaInfo _typeMI;


        /// <summary>
        /// Constructor
        /// </summary>
        public WSProcedureResultset(IWSDatabaseDriver driver,DbCommand command, DbDataReader reader, List<IWSParameterInfo> paramList, OperationStopwatch traceOperation)
        {
            _reader = reader;
            _command = command;
            _paramList = paramList;
            _driver = driver;
            _traceOperation = traceOperation;
        }

        /// <summary>
        /// Database driver
        /// </summary>
        public IWSDatabaseDriver DbDriver
        {
            get { return _driver; }
        }

        /// <summary>
        /// Get Parameter value
        /// </summary>
		/// <param name="index">Parameter index</param>
		/// <returns>Parameter value</returns>
        public object GetParameterValue(int index)
        {
            // The index addresses both the command parameters and _paramList, so both lists must
            // be in the same order.
            DbParameter parameter = _command.Parameters[index];
            return DbDriver.SQLToCSharp(parameter.Value, _paramList[index].PropertyType);
        }

        /// <summary>
        /// Get parameter value
        /// </summary>
        public object GetParameterValue(string name)
        {
            // The name must match the name in the command's parameter collection. If no parameter
            // has it, IndexOf returns -1 and the indexer throws.
            int index = _command.Parameters.IndexOf(name);
            return GetParameterValue(index);
        }


        /// <summary>
		/// Prepare list of object properties and linked columns for easier set of values.
        /// </summary>
        protected void PrepareColumns()
        {
            // The list is reused between result sets instead of being reallocated.
            if (_columns == null)
                _columns = new List<WSColumnInfo>();
            else
                _columns.Clear();

            foreach (var prop in _typeMI.Properties)
            {
                // The result is discarded. The type is read again below, for info.PropertyType.
                prop.GetPropertyType();
                var dbColumnAttribute = prop.GetAttribute<DbColumnAttribute>();
                if (dbColumnAttribute != null)
                {
                    // The first column whose name equals ColumnName exactly, with case, wins.
                    // Properties without DbColumnAttribute or without a matching column keep their
                    // default value.
                    for (int i = 0; i < _reader.FieldCount; i++)
                    {
                        string columnName = _reader.GetName(i);
                        if (columnName == dbColumnAttribute.ColumnName)
                        {
                            // match
                            var info = new WSColumnInfo();
                            // The property is looked up by name on the declaring type, so it must
                            // be public there.
                            info.Property = _typeMI.DeclaringType.GetProperty(prop.Name);
                            info.ColumnOrdinal = i;
                            info.PropertyType = prop.GetPropertyType();
                            _columns.Add(info);
                            break;
                        }
                    }
                }
            }
        }



        /// <summary>
        /// Read next result-set from procedure
        /// </summary>
        protected void NextResult()
        {
            // After moving to the next set, the column map is dropped. GetNextResult<T> must be
            // called before reading rows of the new set.
            bool hasNext = _reader.NextResult();
            if (hasNext)
                _columns = null; // columns wil be prepared in next read
        }

        /// <summary>
        /// Read next row from the result.<para />
        /// When you use this method, you cannot ouput params, I think that only once can be database procedure result opened.
        /// </summary>
        public T ReadNextRow<T>() where T : class ,new()
        {
            //read next row
            if (!_reader.Read())
            {
                // end of one result-set, return null and process next result-set
                this.NextResult();
                return null;
            }

            // create new result object
            T result = (T)Activator.CreateInstance(typeof(T));

            // setup it's properties
            foreach (WSColumnInfo col in _columns)
            {
                // Values, DBNull included, are handed to the driver to convert to the property
                // type.
                object dbValue = _reader.GetValue(col.ColumnOrdinal);
                object cSharpValue = DbDriver.SQLToCSharp(dbValue, col.PropertyType);
                col.Property.SetValue(result, cSharpValue, null);
            }

            return result;
        }


        /// <summary>
        /// Prepare reading of the next result-set into objects of type T.
        /// </summary>
        public void GetNextResult<T>() where T : class,new()
        {
            // Metadata for T is looked up on every call and the column map is rebuilt against the
            // reader's current set.
            this._typeMI = ComponentRegistryStorage.Instance.GetService<IWSMetaInfoCacheService>().GetMetaInfo(typeof(T));
            this.PrepareColumns();
        }



        /// <summary>
        /// Read result-set until end is reached
        /// </summary>
        public List<T> ReadNextResult<T>() where T : class, new()
        {
            // Reads rows until null. On return, the reader has already moved past this set.
            this.GetNextResult<T>();
            var result = new List<T>();
            while (true)
            {
                T row = ReadNextRow<T>();
                if (row == null)
                {
                    break;
                }
                result.Add(row);
            }
            return result;
        }


        internal string GetOutputParamsString()
        {
            // Builds the trace line that Dispose writes. It starts with the command text.
            var sb = new System.Text.StringBuilder(string.Format("oper:'{0}' out params: ", this._command.CommandText));
            int index = 0;
            foreach (var param in this._paramList)
            {
                // Only Output and InputOutput parameters are written. Input parameters are
                // skipped, but the index still counts them so it stays in line with the command
                // parameters.
                var paramDirecOut = param.Direction == ParameterDirection.Output || param.Direction == ParameterDirection.InputOutput;
                if (paramDirecOut)
                {
                    sb.Append(param.Name);
                    sb.Append(" = ");
                    var value = this.GetParameterValue(index);
                    sb.Append(DbDriver.CSharpToSQLString(value, param.PropertyType));
                    sb.Append("; ");
                    break;
                }
                index++;
            }
            return sb.ToString();
        }


        /// <summary>
		/// Dispose DbCommand and DbDataReader if still open.
        /// </summary>

        public void Dispose()
        {
            // The trace is written before the reader and command are disposed, while the parameter
            // values can still be read through _command.
            if (this._traceOperation != null)    // can be null only when exception occurs
            {
                // log operation completion
                var info = this.GetOutputParamsString();
                this._traceOperation.Write(info);
                this._traceOperation.Dispose();
                // Each field is cleared after disposal, so calling Dispose again does nothing.
                this._traceOperation = null;
            }
            if (_reader != null)
            {
                this._reader.Dispose();
                this._reader = null;
            }
            if (_command != null)
            {
                this._command.Dispose();
                this._command = null;
            }
        }

    }
}
