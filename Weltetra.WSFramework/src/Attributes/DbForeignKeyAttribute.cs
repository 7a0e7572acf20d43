using System;

namespace Weltetra.WSFramework.Attributes
{
    /// <summary>
    /// Marks a foreign key property: its value is the primary key of a parent entity.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class DbForeignKeyAttribute : Attribute, IMetaAttribute
    {
        /// <summary>
        /// Type of the referenced (parent) entity
        /// </summary>
        public Type ParentType { get; set; }

        /// <summary>
        /// Name of the property that holds the parent entity itself; may be null
        /// </summary>
        public string ReferenceProperty { get; set; }

        public DbForeignKeyAttribute(Type parentType)
        {
            ParentType = parentType;
        }

        public DbForeignKeyAttribute(Type parentType, string referenceProperty)
        {
            ParentType = parentType;
            ReferenceProperty = referenceProperty;
        }
    }
}
