/*
 * Static helpers that read the application configuration through ConfigurationManager: the
 * provider name of a named connection string, a fixed set of application settings with defaults
 * and integer checks for some, and raw appSettings lookups by key. The class keeps no state of its
 * own.
 */
using System.Configuration;
using System;
using Weltetra.WSFramework.Attributes;
using Weltetra.WSFramework.Interface;

namespace Weltetra.WSFramework.Settings
{
    /// <summary>
    /// Represents application setting
    /// </summary>
    public class WSApplicationSettings
    {
        /// <summary>
        /// Provides connection string name from DbConnectionAttribute atribute and returns driver name from connection string
        /// </summary>
        /// <param name="conAtr">Database connection attribute</param>
        /// <returns>Db driver name</returns>
        public static string GetDbDriverFullName(DbConnectionAttribute conAtr)
        {
            // A null attribute fails here with a NullReferenceException before any lookup.
            string conn_string_name = conAtr.ConnectionStringName;

            // The indexer gives null for an unknown name, which the next check turns into an
            // ArgumentException.
            ConnectionStringSettings connstring = ConfigurationManager.ConnectionStrings[conn_string_name];
            if (connstring == null)
            {
                throw new ArgumentException(String.Format("Connection string '{0}' does not exist in web.config", conn_string_name));
            }

            // ProviderName is returned as the driver name; an empty or absent providerName is
            // rejected, not defaulted.
            string driver_name = connstring.ProviderName;
            if (string.IsNullOrEmpty(driver_name))
            {
                throw new ArgumentException(String.Format("Database driver is not specified for connection string '{0}'. In connection string you must fill attribute providerName, for example <add name=\"...\" connectionString=\"...\" providerName=\"Weltetra.WSFramework.DbDriver.WSDatabaseDriverMSSql2005\"/>", conn_string_name));
            }

            return driver_name;
        }


        /// <summary>
        /// Provides application setting string value
        /// </summary>
        /// <param name="setting">Specifies application setting to return</param>
        /// <returns>Setting value</returns>
        public static string GetSetting(ApplicationSettingsEnum setting)
        {
            string val;
            // Each enum value maps to one appSettings key; a value with no case here reaches
            // default and throws an ArgumentException without a message.
            switch (setting) {
                // Returns null when the AppShare key is missing.
                case ApplicationSettingsEnum.ApplicationShare:
                    return ConfigurationManager.AppSettings["AppShare"];
                case ApplicationSettingsEnum.JobServiceTimeInterval:
                    // A missing or empty value becomes "1000".
                    val = ConfigurationManager.AppSettings["JobService.TimerInterval"];
                    if (string.IsNullOrEmpty(val))
                    {
                        val = "1000";
                    }
                    try
                    {
                        // The parse only validates; the string itself is returned. Text such as
                        // "abc" or a number beyond int range fails and is wrapped in an
                        // ArgumentException.
                        int.Parse(val);
                    }
                    catch (Exception e)
                    {
                        throw new ArgumentException("Application setting JobService.TimerInterval is not integer value", e);
                    }
                    return val;
                case ApplicationSettingsEnum.JobServiceTransactionTimeout:
                    val = ConfigurationManager.AppSettings["JobService.TransactionTimeout"];
                    if (string.IsNullOrEmpty(val))
                    {
                        // Defaults to "3600" and is validated the same way as the timer interval.
                        val = "3600";
                    }
                    try
                    {
                        int.Parse(val);
                    }
                    catch (Exception e)
                    {
                        throw new ArgumentException("Application setting JobService.TransactionTimeout is not integer value", e);
                    }
                    return val;
                case ApplicationSettingsEnum.ApplicationName:
                    // AppName and WebRoot, like AppShare, come back null when their keys are
                    // missing.
                    return ConfigurationManager.AppSettings["AppName"];
                case ApplicationSettingsEnum.WebRooot:
                    return ConfigurationManager.AppSettings["WebRoot"];
                case ApplicationSettingsEnum.ApplicationSettingTimerPeriod:
                    // Seconds between ScheduledJobService's passes; null when the key is missing.
                    return ConfigurationManager.AppSettings["ScheduledJobService.TimerPeriod"];
                case ApplicationSettingsEnum.LocalTemp:
                    // A folder for temporary files on this machine; the system temp folder by default.
                    return ConfigurationManager.AppSettings["LocalTemp"] ?? System.IO.Path.GetTempPath();
                default:
                    throw new ArgumentException();
            }
        }


        /// <summary>
        /// Gets application setting
        /// </summary>
        public static string GetAppSettingValue(string appSetting)
        {
            // An empty value counts as missing here, unlike TryGetAppSettingValue, which passes
            // null or empty through to the caller.
            string val = TryGetAppSettingValue(appSetting);
            if (string.IsNullOrEmpty(val))
            {
                throw new ArgumentException(string.Format("Missing appSetting '{0}'", appSetting));
            }
            return val;
        }

        /// <summary>
        /// Gets application setting
        /// </summary>
        /// <param name="appSetting">App setting name</param>
        /// <returns>Value of the field</returns>
        public static string TryGetAppSettingValue(string appSetting)
        {
            // Gives null when the key is absent.
            return ConfigurationManager.AppSettings[appSetting];
        }
    }
}
