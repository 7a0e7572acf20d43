/*
 * Declares two attributes: one that may appear once on a class to give it a GUID, categories and
 * an alias, and one that may repeat on a method to list subject types.
 */
using System;

namespace Weltetra.Component.Interfaces
{
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true, Inherited = false)]
    public sealed class SubscribeAttribute : Attribute
    {
        private Type[] subjectTypes;

        public Type[] SubjectTypes
        {
            get { return subjectTypes; }
        }

        public SubscribeAttribute()
        {
            // Without arguments SubjectTypes is an empty array rather than null, so readers can
            // enumerate it directly.
            this.subjectTypes = new Type[0];
        }

        public SubscribeAttribute(Type[] SubjectTypes)
        {
            this.subjectTypes = SubjectTypes;
        }

    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class ComponentAttribute : Attribute
    {
        public String GUID;
        public Type[] Categories;
        public String Alias;

        /// <summary>
        /// Fields left out stay null; because GUID, Categories and Alias are public fields, they
        /// can also be set as named arguments where the attribute is applied.
        /// </summary>
        public ComponentAttribute()
            : this(null, null, null)
        {
        }

        public ComponentAttribute(String GUID)
            : this(GUID, null, null)
        {
        }

        public ComponentAttribute(String GUID, Type[] Categories)
            : this(GUID, Categories, null)
        {
        }

        public ComponentAttribute(String GUID, Type[] Categories, String Alias)
        {
            this.GUID = GUID;
            this.Categories = Categories;
            this.Alias = Alias;
        }
    }
}
