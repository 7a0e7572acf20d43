/*
 * Per-database context that lazily creates a driver component and a connection from the
 * DbConnection attribute on the concrete class, then runs stored procedures described by
 * attributes on methods. ExecuteProcedure turns a method's parameters into parameter descriptions,
 * times the call, and hands command, reader and stopwatch to the returned result set. Dispose
 * closes the connection but keeps the driver; the next Connection access opens a new driver and
 * connection.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using Weltetra.WSFramework.Entity;
using System.Transactions;
using System.Linq.Expressions;
using System.Web.Caching;
using System.Data.SqlClient;
using Weltetra.WSFramework.Attributes;
using System.Reflection;
using System.Configuration;
using Weltetra.Gems.Trace;
using Weltetra.Component.Interfaces;
using Weltetra.WSFramework.IoC;
using Weltetra.WSFramework.Interface;
using Weltetra.Component;

namespace Weltetra.WSFramework.Transaction
{
    public class WSDataContext : IComponent, IWSDataContext
    {
        /// <summary>
        /// Shared trace source named "DB", passed to each procedure's stopwatch.
        /// </summary>
        static private TraceSource DbTraceSource = Tracer.GetSource("DB");

        protected DbConnection _connection;
        protected IWSDatabaseDriver _driver;

        public WSDataContext()
        {
        }

        /// <summary>
        /// Reading the driver before any connection exists opens the connection too, since
        /// OpenConnection creates both.
        /// </summary>
        public IWSDatabaseDriver DbDriver
        {
            get
            {
                if (_driver == null)
                {
                    // Create database driver
                    OpenConnection();
                }
                return _driver;
            }
        }

     
        /// <summary>
        /// Reads DbConnectionAttribute from this instance's type, so subclasses name their own
        /// driver and connection string. The driver is found by full name in the component registry
        /// and created there; the connection string comes from the configuration's
        /// connectionStrings under the attribute's ConnectionStringName. Both fields are replaced
        /// on every call.
        /// </summary>
        public void OpenConnection()
        {            
            var dbAttribute = CommonEntityBase.GetInstanceCustomAttribute<DbConnectionAttribute>(this);

	        var driverName = Settings.WSApplicationSettings.GetDbDriverFullName(dbAttribute);

            var driverComponentInfo = ComponentRegistryStorage.Instance.QueryComponentInfoByName(driverName);
            if (driverComponentInfo == null)
            {
                // A missing registration fails here with the driver name, before any connection
                // string is read.
                throw new ArgumentException(string.Format("Component for database driver not found in component registry. DbDriver fullname '{0}", driverName));
            }
            this._driver = (IWSDatabaseDriver)ComponentRegistryStorage.Instance.CreateComponent(driverComponentInfo.GUID);

            var connString = ConfigurationManager.ConnectionStrings[dbAttribute.ConnectionStringName].ConnectionString;

            // NOTE : OpenConnection() uses driver to configure connection. So moved creation of driver as first instruction.
            this._connection = _driver.OpenConnection(connString);
        }

        #region IWsDataContext Members

        /// <summary>
        /// Opens on first access and again after Dispose has cleared the field.
        /// </summary>
        public System.Data.Common.DbConnection Connection
        {
            get
            {
                if (_connection == null)
                {
                    OpenConnection();
                }
                return _connection;
            }
        }
        
        /// <summary>
        /// Chooses a reader call when the method carries DbResultAttribute and a non-query call
        /// otherwise, and returns the open command and reader in a WSProcedureResultset. Values in
        /// parameters are matched to method parameters by position, so there must be at least one
        /// per method parameter.
        /// </summary>
        public WSProcedureResultset ExecuteProcedure(MethodInfo methodInfo, params object[] parameters)
        {
            var metaSvc = ComponentRegistryStorage.Instance.GetService<IWSMetaInfoCacheService>();

            // Create list of WSParameters
            List<IWSParameterInfo> paramList = new List<IWSParameterInfo>();
            var i = 0;
            foreach (var pm in methodInfo.GetParameters())
            {
                // Every method parameter needs a DbParameterAttribute; name, direction and
                // nullability come from it.
                DbParameterAttribute dbParamAttribute = CommonEntityBase.GetCustomAttribute<DbParameterAttribute>(pm);
                WSParameterInfo parameter = new WSParameterInfo();
                parameter.Direction = dbParamAttribute.Direction;
                parameter.Nullable = dbParamAttribute.Nullable;
                parameter.Name = dbParamAttribute.Name;

                // Type metadata for the attribute's PropertyInterface supplies the property type,
                // size and precision.
                var sfInterfaceMetaInfo = metaSvc.GetMetaInfo(dbParamAttribute.PropertyInterface);

                // Each pass overwrites PropertyType, Size and Precision, so the values left are
                // those of the last property listed; a missing Size or Precision attribute gives
                // 0.
                foreach (var prop in sfInterfaceMetaInfo.Properties)
                {
                    // Get property type
                    parameter.PropertyType = prop.GetPropertyType();                    

                    // Does property have Size attribute?
                    var sizeAttribute = prop.GetAttribute<SizeAttribute>(null);
                    if (sizeAttribute != null)
                    {
                        parameter.Size = sizeAttribute.Size;
                    }
                    else
                    {
                        parameter.Size = 0;
                    }

                    // Does property have Precision attribute?
                    var precisionAttribute = prop.GetAttribute<PrecisionAttribute>(null);
                    if (precisionAttribute != null)
                    {
                        parameter.Precision = precisionAttribute.Precision;
                    }
                    else
                    {
                        parameter.Precision = 0;
                    }

                }

                // Set value
                parameter.Value = parameters[i];

                paramList.Add(parameter);
                i++;
            }


            // Only whether DbResultAttribute is present matters here; its contents are not read.
            var attributes = methodInfo.GetCustomAttributes(typeof(DbResultAttribute), false);
            
            DbProcedureAttribute dbProcedureAttribute = CommonEntityBase.GetCustomAttribute<DbProcedureAttribute>(methodInfo);

            // Logging            
            var sql = this.DbDriver.GetProcedureCommandString(dbProcedureAttribute.SchemaName, dbProcedureAttribute.ProcedureName, paramList);

            // Labelled schema.procedure with the command text; it keeps timing until the result
            // set or the catch block disposes it.
            var timer = new Weltetra.Gems.Trace.OperationStopwatch(DbTraceSource, dbProcedureAttribute.SchemaName + '.' + dbProcedureAttribute.ProcedureName, sql);
            DbDataReader reader = null;
            DbCommand command = null;
            try
            {
                // The property opens the connection if needed; DbDriver above has already created
                // _driver, which is used directly below.
                var connection = this.Connection;
                if (attributes.Length > 0)
                {
                    command = _driver.ExecuteProcedureReader(connection, dbProcedureAttribute.SchemaName, dbProcedureAttribute.ProcedureName, paramList, out reader);
                }
                else
                {
                    command = _driver.ExecuteProcedureNonQuery(connection, dbProcedureAttribute.SchemaName, dbProcedureAttribute.ProcedureName, paramList);
                }
            }
            catch (Exception ex)
            {
                // On failure no result set takes ownership, so the stopwatch is disposed here
                // before the exception propagates.
                timer.Dispose();
                throw ex;
            }

            // From here the result set owns the command, reader and stopwatch.
            return new WSProcedureResultset(this._driver, command, reader, paramList, timer);
           
        }

        public void InsertOnSubmit(CommonDataEntityBase entity)
        {            
        }

        public void DeleteOnSubmit(CommonDataEntityBase entity)
        {            
        }

        public void UpdateOnSubmit(CommonDataEntityBase entity)
        {            
        }
        
        /// <summary>
        /// Closes and forgets the connection; _driver stays set.
        /// </summary>
        public void Dispose()
        {
            if (_connection != null)
            {
                _connection.Close();
                _connection = null;
            }

        }

        #endregion
    }
}
