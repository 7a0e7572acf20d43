using System;

namespace Weltetra.WSFramework.Attributes
{
    /// <summary>
    /// Result set column that fills the property.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class DbColumnAttribute : Attribute, IMetaAttribute
    {
        /// <summary>
        /// Column name in the result set, compared with case
        /// </summary>
        public string ColumnName { get; set; }

        public DbColumnAttribute(string columnName)
        {
            ColumnName = columnName;
        }
    }
}
