/*
 * Describes a numeric attribute that is parsed as a float with the invariant culture and checked
 * against an inclusive range. A missing bound is widened to the extreme float value, so an
 * attribute with no bounds accepts any number that parses. TryConvert reports parse and range
 * failures as messages, while ConvertWithoutValidation only parses.
 */
using System;
using System.Globalization;

namespace Weltetra.TaldeRa.Tagging.Core
{
    public class FloatTagAttributeInfo : TagAttributeInfo
    {
        public float Minimum { get; private set; }
        public float Maximum { get; private set; }

        /// <exception cref="ArgumentException">minimum is greater than maximum</exception>
        public FloatTagAttributeInfo(string name, string description, float? minimum, float? maximum)
            : base(name, description)
        {
            // Null bounds become float.MinValue or float.MaxValue; the order check below runs only
            // when both bounds were supplied.
            Minimum = minimum.HasValue ? minimum.Value : float.MinValue;
            Maximum = maximum.HasValue ? maximum.Value : float.MaxValue;
            if (minimum > maximum && minimum != null && maximum != null) { throw new ArgumentException("Minimum must not be greater than maximum."); }
        }

        public override bool TryConvert(string strValue, out object value, out string validationError)
        {
            float parsedValue;
            // Accepts a sign, a decimal point, thousands separators, an exponent and surrounding
            // whitespace, but not currency symbols or hex. Under the invariant culture "1,234.5e1"
            // parses to 12345.
            if (string.IsNullOrWhiteSpace(strValue) || !float.TryParse(strValue, NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowThousands | NumberStyles.AllowExponent, CultureInfo.InvariantCulture, out parsedValue))
            {
                validationError = string.Format("Value '{0}' of argument '{1}' is not valid float value", strValue, Name);
                value = null;
                return false;
            }

            // Both comparisons are strict, so a value equal to Minimum or Maximum is accepted.
            if (parsedValue < Minimum)
            {
                validationError = string.Format("Value '{0}' of argument '{1}' is less than min value '{2}'", strValue, Name, Minimum.ToString());
                value = null;
                return false;
            }

            if (parsedValue > Maximum)
            {
                validationError = string.Format("Value '{0}' of argument '{1}' is greater than max value '{2}'", strValue, Name, Maximum.ToString());
                value = null;
                return false;
            }

            validationError = null;
            value = parsedValue;
            return true;
        }

        public override object ConvertWithoutValidation(string strValue)
        {
            if (strValue == null) { throw new ArgumentNullException("strValue"); }
            if (string.IsNullOrWhiteSpace(strValue)) { throw new ArgumentException("strValue is empty or contains only whitespaces"); }

            // Bounds are not checked here, and text that does not parse surfaces as an exception
            // from float.Parse.
            return float.Parse(strValue, NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowThousands | NumberStyles.AllowExponent, CultureInfo.InvariantCulture);
        }
    }
}
