/*
 * Describes an integer tag attribute: it checks attribute text for a valid int within optional
 * bounds and turns it into a boxed int. TryConvert reports failure through a message, and
 * ConvertWithoutValidation parses without checking the bounds.
 */
using System;
using Antlr4.Runtime.Misc;

namespace Weltetra.TaldeRa.Tagging.Core
{
    public class IntTagAttributeInfo : TagAttributeInfo
    {
        public int Minimum { get; private set; }
        public int Maximum { get; private set; }

        public IntTagAttributeInfo(string name, string description, int? minimum, int? maximum)
            : base(name, description)
        {
            // A missing bound becomes the widest int limit, so it never rejects a value.
            Minimum = minimum ?? int.MinValue;
            Maximum = maximum ?? int.MaxValue;

            // Uses the nullable arguments, so the check only applies when both bounds are given;
            // for example, minimum 10 and maximum 5 throw.
            if (minimum > maximum && minimum != null && maximum != null)
                throw new ArgumentException("Minimum must not be greater than maximum.");
        }

        public override bool TryConvert(string strValue, out object value, out string validationError)
        {
            int val;
            // Text with surrounding letters, such as "12a", or text outside the int range, such as
            // "3000000000", fails TryParse.
            if (String.IsNullOrWhiteSpace(strValue) || !Int32.TryParse(strValue, out val))
            {
                validationError = String.Format("Value '{0}' of argument '{1}' is not valid int value", strValue, Name);
                value = null;
                return false;
            }
            // With Minimum 1, the text "0" ends here.
            if (val < Minimum)
            {
                validationError = String.Format("Value '{0}' of argument '{1}' is less than min value '{2}'", strValue, Name, Minimum.ToString());
                value = null;
                return false;
            }
            if (val > Maximum)
            {
                validationError = String.Format("Value '{0}' of argument '{1}' is greater than max value '{2}'", strValue, Name, Maximum.ToString());
                value = null;
                return false;
            }
            validationError = null;
            value = val;
            return true;
        }

        /// <summary>
        /// Min and Max are skipped, and Int32.Parse throws on text that is not an int or is out of
        /// range.
        /// </summary>
        public override object ConvertWithoutValidation(string strValue)
        {
            if (strValue == null)
                throw new ArgumentNullException("strValue");
            if (String.IsNullOrWhiteSpace(strValue))
                throw new ArgumentException("strValue is empty or contains only whitespaces");

            return Int32.Parse(strValue);
        }
    }
}
