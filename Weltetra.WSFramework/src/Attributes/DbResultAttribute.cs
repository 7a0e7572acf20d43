using System;

namespace Weltetra.WSFramework.Attributes
{
    /// <summary>
    /// Marks a procedure that returns rows; the data context then reads them.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
    public class DbResultAttribute : Attribute, IMetaAttribute
    {
        /// <summary>
        /// Type of the rows the procedure returns
        /// </summary>
        public Type ResultType { get; set; }

        public DbResultAttribute(Type resultType)
        {
            ResultType = resultType;
        }
    }
}
