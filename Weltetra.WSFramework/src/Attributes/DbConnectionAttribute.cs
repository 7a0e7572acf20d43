using System;

namespace Weltetra.WSFramework.Attributes
{
    /// <summary>
    /// Connection string of a data context; its provider name names the database driver.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
    public class DbConnectionAttribute : Attribute, IMetaAttribute
    {
        /// <summary>
        /// Name of the connection string in the configuration
        /// </summary>
        public string ConnectionStringName { get; set; }

        public DbConnectionAttribute(string connectionStringName)
        {
            ConnectionStringName = connectionStringName;
        }
    }
}
