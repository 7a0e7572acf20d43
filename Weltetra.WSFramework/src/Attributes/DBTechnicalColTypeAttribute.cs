using System;

namespace Weltetra.WSFramework.Attributes
{
    /// <summary>
    /// Marks a technical column and tells which one it is.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class DBTechnicalColTypeAttribute : Attribute, IMetaAttribute
    {
        public DBTechnicalColTypeEnum ColType { get; set; }

        public DBTechnicalColTypeAttribute(DBTechnicalColTypeEnum colType)
        {
            ColType = colType;
        }
    }
}
