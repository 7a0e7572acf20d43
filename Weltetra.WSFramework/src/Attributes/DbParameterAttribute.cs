using System;
using System.Data;

namespace Weltetra.WSFramework.Attributes
{
    /// <summary>
    /// Maps a method parameter to a stored procedure parameter.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter, AllowMultiple = false)]
    public class DbParameterAttribute : Attribute, IMetaAttribute
    {
        /// <summary>
        /// Name of the procedure parameter
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Property interface whose single property gives the parameter's type, size and precision
        /// </summary>
        public Type PropertyInterface { get; set; }

        public bool Nullable { get; set; }

        public ParameterDirection Direction { get; set; }

        /// <summary>
        /// An input parameter.
        /// </summary>
        public DbParameterAttribute(string name, Type propertyInterface, bool nullable)
            : this(name, propertyInterface, nullable, ParameterDirection.Input)
        {
        }

        public DbParameterAttribute(string name, Type propertyInterface, bool nullable, ParameterDirection direction)
        {
            Name = name;
            PropertyInterface = propertyInterface;
            Nullable = nullable;
            Direction = direction;
        }
    }
}
