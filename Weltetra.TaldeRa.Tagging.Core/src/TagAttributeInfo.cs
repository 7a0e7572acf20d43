/*
 * Base for attribute definitions. Subclasses supply TryConvert, which parses and validates text
 * into a typed value, and the helpers here build validation-only and throwing conversions on top
 * of it.
 */
using System;
using System.Collections.ObjectModel;

namespace Weltetra.TaldeRa.Tagging.Core
{
    /// <summary>
    /// Descibes empty, enum, float or string attribute.
    /// </summary>
    public abstract class TagAttributeInfo
    {
        public string Name { get; private set; }
        public string Description { get; private set; }
        /// <summary>
        /// Null unless a subclass has a fixed set of choices, as EnumTagAttributeInfo does.
        /// </summary>
        public virtual ReadOnlyCollection<EnumeratedTagAttributeValue> ValidValues
        {
            get { return null; }
        }

        public TagAttributeInfo(string name, string description)
        {
            if (name == null) { throw new ArgumentNullException("name"); }
            if (string.IsNullOrWhiteSpace(name)) { throw new ArgumentException("name is empty or contains only whitespaces"); }
            Name = name;
            Description = description;
        }

        /// <summary>
        /// Runs the full conversion and discards the value, so validation and conversion cannot
        /// disagree.
        /// </summary>
        public bool TryValidate(string strValue, out string validationError)
        {
            object convertedValue;
            return TryConvert(strValue, out convertedValue, out validationError);
        }

        public object Convert(string strValue)
        {
            object convertedValue;
            string validationError;
            if (!TryConvert(strValue, out convertedValue, out validationError))
            {
                // The subclass's validation message becomes the exception text.
                throw new ArgumentException(validationError);
            }
            else
            {
                return convertedValue;
            }
        }

        public abstract bool TryConvert(string strValue, out object value, out string validationError);
        public abstract object ConvertWithoutValidation(string strValue);
    }
}
