/*
 * Describes a text tag attribute whose value may be checked against an optional regular
 * expression; values that pass are returned unchanged.
 */
using System;
using System.Text.RegularExpressions;

namespace Weltetra.TaldeRa.Tagging.Core
{
    public class StringTagAttributeInfo : TagAttributeInfo
    {
        public Regex Regex { get; private set; }

        public StringTagAttributeInfo(string name, string description, Regex regex)
            : base(name, description)
        {
            Regex = regex;
        }

        public override bool TryConvert(string strValue, out object value, out string validationError)
        {
            // Without a regex, any value passes, including null.
            if (Regex != null)
            {
                // IsMatch succeeds on a match anywhere in the text unless the pattern is anchored.
                if (strValue == null || !Regex.IsMatch(strValue))
                {
                    validationError = String.Format("Value '{0}' of argument '{1}' doesn't match with argument's regex '{2}'", strValue, Name, Regex.ToString());
                    value = null;
                    return false;
                }
            }
            validationError = null;
            value = strValue;
            return true;
        }

        /// <summary>
        /// Returns null or any text as is.
        /// </summary>
        public override object ConvertWithoutValidation(string strValue)
        {
            return strValue;
        }
    }
}
