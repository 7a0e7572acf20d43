using System;
using System.Linq;
using System.Text;

using Components.Weltetra.WSFramework.NG.DataInterfaces.SST;
using Weltetra.WSFramework.Entity;
using Weltetra.WSFramework.Interface;
using Weltetra.WSFramework.Interface.Entity;
using Weltetra.WSFramework.IoC;
using Weltetra.WSFramework.Exceptions;
using Weltetra.WSFramework.Exceptions.Properties.WSInfrastructureError;
using Components.Weltetra.WSFramework.NG.DataInterfaces.StandardObjectTypes;
using Components.Weltetra.WSFramework.NG.DataClasses;

namespace Weltetra.WSFramework.Entity
{
    /// <exclude />
    public class EnumHelper
    {
        #region Delegates

        /// <summary>
        /// Prototype for delegate called right after enum value is inserted/updated/deleted in database
        /// </summary>
        /// <param name="transEnv">Transaction environment. May be null - not used now</param>
        /// <param name="enumType">Enum type</param>
        /// <param name="operationType">Type of operation (insert, update, delete)</param>
        public delegate void AfterUpdateEnumDelegate(ITransEnvUpdateIn transEnv, Type enumType, IHistoricalDataEntityPropertyInterface.EnumOperationType operationType);

        /// <summary>
        /// Prototype for delegate called right before enum value is inserted/updated/deleted in database
        /// </summary>
        /// <param name="transEnv">Transaction environment. May be null - not used now</param>
        /// <param name="enumType">Enum type</param>
        public delegate void BeforeUpdateEnumDelegate(ITransEnvUpdateIn transEnv, Type enumType);

        #endregion // Delegates

        #region Static Methods

        /// <summary>
        /// Returns enum selected by external code. Fails on error.
        /// </summary>
        /// <typeparam name="T">Type of wanted object</typeparam>
        /// <param name="code">External code</param>
        /// <returns>Selected instance</returns>
        public static T GetEnumByExternalCode<T>(string code) where T : IDBNGEnum, IWSEnumCacheEntity
        {
            // Fails on error: the final true asks the cache service to throw when no single exact
            // match exists.
            var service = ComponentRegistryStorage.Instance.GetService<IWSEnumCacheService>();
            return service.GetDataByColumn<T, ICTablePropertyInterface.ISvExternalCode>(code, WSEnumSearchMode.ExactMatch, true);
        }

        /// <summary>
        /// Returns enum selected by external code.
        /// </summary>
        /// <typeparam name="T">Type of wanted object</typeparam>
        /// <param name="code">External code</param>
        /// <returns>Selected instance or <c>null</c> if not found</returns>
        public static T TryGetEnumByExternalCode<T>(string code) where T : IDBNGEnum, IWSEnumCacheEntity
        {
            // Same lookup as GetEnumByExternalCode, but the final false makes a miss return null
            // instead of failing.
            var service = ComponentRegistryStorage.Instance.GetService<IWSEnumCacheService>();
            return service.GetDataByColumn<T, ICTablePropertyInterface.ISvExternalCode>(code, WSEnumSearchMode.ExactMatch, false);
        }

        /// <summary>
        /// Gets enum table definition from enum type
        /// </summary>
        /// <param name="enumType">Enum value type</param>
        /// <param name="bThrowEx">Throw exception on error</param>
        /// <returns>Enum table interface</returns>
        public static ICTable GetTableFromType(Type enumType, bool bThrowEx)
        {
            IWSEnumCacheService service = ComponentRegistryStorage.Instance.GetService<IWSEnumCacheService>();

            String[] enumTypeNameParts = enumType.FullName.Split(new Char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
            var enumTableName = new StringBuilder();

            // The type name's last segment loses its first character, so a type named EOrderStatus
            // becomes table name ORDER_STATUS.
            var enumTypePartName = enumTypeNameParts[enumTypeNameParts.Length - 1].Substring(1); // Omit 'E' prefix
            enumTableName.Append(enumTypePartName[0].ToString().ToUpper());
            // Each upper-case letter after the first starts a new word and gets a leading
            // underscore; every character is upper-cased.
            foreach (char c in enumTypePartName.Substring(1))
            {
                if (Char.IsUpper(c))
                {
                    enumTableName.Append('_');
                }
                enumTableName.Append(c.ToString().ToUpper());
            }

            // The second-to-last namespace segment is taken as the schema, so the type's full name
            // needs at least two segments.
            var tableSST = new CTableSST()
            {
                // Pattern contains values in upper case since this parameters are inserted in db queries 
                // unchanged and database code expects upper case!
                SvSchema = enumTypeNameParts[enumTypeNameParts.Length - 2].ToUpper(),
                SvName = enumTableName.ToString()
            };

            var tables = service.GetDataByPattern<CTableSST>(WSEnumSearchMode.ExactMatch, tableSST);
            if (tables.Count == 0)
            {
                // Failure - Database Component Configuration Error - No Entries
                if (bThrowEx)
                {
                    throw new WSInfrastructureException(
                        typeof(ErrNoEntries),
                        typeof(ICTable).FullName);
                }

                return null;
            }
            // More than one match always throws, even when bThrowEx is false; only the no-match
            // case honours the flag.
            if (tables.Count > 1)
            {
                // Failure - Database Component Configuration Error - Too Many Entries
                throw new WSInfrastructureException(
                    typeof(ErrTooManyEntries),
                    typeof(ICTable).FullName);
            }

            return tables[0];
        }

        #endregion // Static Methods
    }
}
