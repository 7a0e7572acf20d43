using System;

namespace Weltetra.WSFramework.Attributes
{
    /// <summary>
    /// Relational type of a property, or the facet it plays in its entity.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public class WSFrameworkTypeAttribute : Attribute, IMetaAttribute
    {
        /// <summary>
        /// Interface the property comes from
        /// </summary>
        public Type AttributeParent { get; set; }

        public DTypeRelationalEnum DTypeRelational { get; set; }

        public string SizeRelational { get; set; }

        public WSFrameworkType.FacetEnum Facet { get; set; }
    }

    /// <summary>
    /// Holds the facet values of WSFrameworkTypeAttribute.
    /// </summary>
    public static class WSFrameworkType
    {
        public enum FacetEnum
        {
            None,
            Id,
            Sid,
            EntityKey
        }
    }

    /// <summary>
    /// Relational (SQL) data types.
    /// </summary>
    public enum DTypeRelationalEnum
    {
        varchar,
        smallint,
        datetime
    }
}
