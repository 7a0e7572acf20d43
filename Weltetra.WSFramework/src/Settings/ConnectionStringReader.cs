using System.Collections.Generic;
using System.Configuration;
using System.Data.Common;

namespace Weltetra.WSFramework.Settings
{
    /// <summary>
    /// Parses a named connection string from the application configuration and checks it against a
    /// whitelist. Every required key must be present, and no key outside the required and optional
    /// sets may appear. Reads through the indexer or GetKeyValue may only ask for whitelisted keys.
    /// </summary>
    public class ConnectionStringReader
    {
        private DbConnectionStringBuilder mDbConnectionStringBuilder;
        /// <summary>
        /// Holds the required and optional key names, compared case-insensitively with the
        /// invariant culture.
        /// </summary>
        private HashSet<string> mKownKeys;

        public string this[string key]
        {
            get { return GetKeyValue(key); }
        }

        public ConnectionStringReader(ICollection<string> requieredKeys, ICollection<string> optionalKeys, string connectionStringName)
        {
            // An empty or null name throws ArgumentNullException, and a name missing from the
            // config or with an empty value throws ArgumentException.
            if (string.IsNullOrEmpty(connectionStringName))
            {
                throw new System.ArgumentNullException("connectionStringName");
            }

            ConnectionStringSettings connStringSetting = ConfigurationManager.ConnectionStrings[connectionStringName];
            if (connStringSetting == null || string.IsNullOrEmpty(connStringSetting.ConnectionString))
            {
                throw new System.ArgumentException(string.Format("Connection string '{0}' is missing in config file", connectionStringName));
            }

            mDbConnectionStringBuilder = new DbConnectionStringBuilder();
            // Assigning the string parses it into key/value pairs; malformed text throws at this
            // point.
            mDbConnectionStringBuilder.ConnectionString = connStringSetting.ConnectionString;

            mKownKeys = new HashSet<string>(System.StringComparer.InvariantCultureIgnoreCase);
            if (requieredKeys != null)
            {
                mKownKeys.UnionWith(requieredKeys);
                foreach (string key in requieredKeys)
                {
                    if (!mDbConnectionStringBuilder.ContainsKey(key))
                    {
                        throw new ConfigurationErrorsException(string.Format("Key '{0}' is missing in connection string '{1}'", key, connectionStringName));
                    }
                }
            }
            if (optionalKeys != null)
            {
                mKownKeys.UnionWith(optionalKeys);
            }

            // Example: required {"Server"}, optional {"Timeout"} and the string "Server=x;Foo=1"
            // pass the required check but throw here on "Foo".
            foreach (string key in mDbConnectionStringBuilder.Keys)
            {
                if (!mKownKeys.Contains(key))
                {
                    throw new ConfigurationErrorsException(string.Format("Key '{0}' is not allowed in connection string '{1}'", key, connectionStringName));
                }
            }
        }

        public string GetKeyValue(string key)
        {
            if (string.IsNullOrEmpty(key))
            {
                throw new System.ArgumentNullException("key");
            }
            // Asking for a key outside the whitelist throws, even though the builder could still
            // answer it.
            if (!mKownKeys.Contains(key))
            {
                throw new System.ArgumentException(string.Format("Key '{0}' is no allowed in connection string", key), "key");
            }
            object val;
            // An allowed optional key missing from the string leaves val null, so null is returned
            // instead of throwing.
            mDbConnectionStringBuilder.TryGetValue(key, out val);
            return (string)val;
        }
    }
}
