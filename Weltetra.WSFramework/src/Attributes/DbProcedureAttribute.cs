using System;

namespace Weltetra.WSFramework.Attributes
{
    /// <summary>
    /// Stored procedure that a data context method calls.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
    public class DbProcedureAttribute : Attribute, IMetaAttribute
    {
        public string SchemaName { get; set; }

        public string ProcedureName { get; set; }
    }
}
