/*
 * Describes an attribute whose value must be one of a fixed list of names. The names are kept as
 * an ordered read-only list for display and as a case-insensitive set for lookup. Both conversion
 * paths trim the input, check it against the set, and return the trimmed text rather than the
 * matching declared name.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Weltetra.TaldeRa.Tagging.Core
{
    public class EnumTagAttributeInfo : TagAttributeInfo
    {
		/// <summary>
        /// Range of acceptable strings
        /// </summary>
        public ReadOnlyCollection<EnumeratedTagAttributeValue> Values { get; private set; }
        /// <summary>
        /// Exposes the same list as Values so callers of the base type can list the choices; the
        /// base returns null.
        /// </summary>
        public override ReadOnlyCollection<EnumeratedTagAttributeValue> ValidValues
        {
            get { return Values; }
        }

        /// <summary>
        /// Built once in the constructor with OrdinalIgnoreCase, so names that differ only in case
        /// become one entry.
        /// </summary>
        private HashSet<string> mValuesForCheck;

        public EnumTagAttributeInfo(string name, string description, IList<EnumeratedTagAttributeValue> values)
            : base(name, description)
        {
            if (values == null) { throw new ArgumentNullException("values"); }
            if (values.Count == 0) { throw new ArgumentException("The 'values' must contain at least one item."); }

            Values = new ReadOnlyCollection<EnumeratedTagAttributeValue>(values);
            mValuesForCheck = new HashSet<string>(values.Select(v => v.Name), StringComparer.OrdinalIgnoreCase);
        }

        public override bool TryConvert(string strValue, out object value, out string validationError)
        {
            var trimmedValue = string.IsNullOrWhiteSpace(strValue) ? null : strValue.Trim();
            // Blank or whitespace-only input fails. Example: with a value named "High", input "
            // high " trims to "high", matches, and "high" is returned in the caller's casing.
            if (trimmedValue == null || !mValuesForCheck.Contains(trimmedValue))
            {
                validationError = string.Format("Value '{0}' of argument '{1}' is not valid enum value", strValue, Name);
                value = null;
                return false;
            }

            validationError = null;
            value = trimmedValue;
            return true;
        }

        public override object ConvertWithoutValidation(string strValue)
        {
            var trimmedValue = string.IsNullOrWhiteSpace(strValue) ? null : strValue.Trim();
            if (trimmedValue == null || !mValuesForCheck.Contains(trimmedValue))
            {
                throw new ArgumentException(string.Format("Value '{0}' of argument '{1}' is not valid enum value", strValue, Name));
            }

            return trimmedValue;
        }
    }
}
