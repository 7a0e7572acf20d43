/*
 * Static helpers that rewrite identifiers between casing styles. ToUpper and ToUpperWithoutFirst_
 * turn mixed-case names into upper-case, underscore-separated form, while ConvertCaseString and
 * ConvertToPascalCase split on separator characters and rejoin the words with capitalised
 * initials. FirstCharUpper and ToUpperWithoutFirst_ index the first character and need a non-empty
 * string; ConvertToPascalCase returns null or empty input as is.
 */
using System.Text;
using System.Text.RegularExpressions;

namespace Weltetra.WSFramework.Svc.Utils
{
	/// <exclude/>
    public enum Case
    {
        /// <exclude/>
        mixedcase = 0,
        /// <exclude/>
        camelcase = 1,

    }

	/// <exclude/>
    public static class NameConvertor
    {

        /// <summary>
        /// convert from MethodName_from to _METHOD_NAME_FROM
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static string ToUpper(string name)
        {
            //if name has all capital letters only an underscore is prefixed
            if (name.ToUpper().Equals(name))
            {
                // Also covers names with no letters and the empty string, so "ID" becomes "_ID"
                // and "" becomes "_".
                return "_" + name;
            }

            // Ensure first letter is uppercase
            if (char.IsUpper(name[0]) == false)
            {
                name = char.ToUpper(name[0]) + name.Substring(1);
            }

            // Separate before letters with underscore
            name = UpperChars.Replace(name, match => "_" + match.Value);

            // Convert everything to uppercase
            string result = name.ToUpper();
            // The forced capital first letter means every result starts with "_". Replacing
            // "_GKO_" then joins that segment to the next: "GkoName" becomes "_Gko_Name", then
            // "_GKO_NAME", then "_GKONAME".
            result = result.Replace("_GKO_", "_GKO");
            return result;
        }

        /// <summary>
        /// Matches single ASCII capitals only, so digits and non-ASCII capitals get no underscore
        /// before them.
        /// </summary>
        private static readonly Regex UpperChars = new Regex("[A-Z]", RegexOptions.Compiled);

        /// <summary>
        /// same convert as ToUpper method but removes underscore from the beggining of the string
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static string ToUpperWithoutFirst_(string name)
        {
            // Ensure first letter is uppercase
            if (char.IsUpper(name[0]) == false)
            {
                name = char.ToUpper(name[0]) + name.Substring(1);
            }

            // Separate before letters with underscore
            name = UpperChars.Replace(name, match => "_" + match.Value);

            // Convert everything to uppercase
            // Trim first _ 'underscore'
            string result = name.ToUpper().TrimStart('_');
            // TrimStart removes every leading underscore: "methodName" gives "METHOD_NAME". An
            // all-capital "ID" gives "I_D" here, unlike ToUpper.
            result = result.Replace("_GKO_", "_GKO");
            return result;
        }

        public static string FirstCharUpper(string phrase)
        {
            return char.ToUpper(phrase[0]) + phrase.Substring(1, phrase.Length - 1);
        }

        /// <summary>
        /// Lowercases the whole phrase first, so inner capitals are lost: "first_NAME" gives
        /// "firstName" in mixedcase and "FirstName" in camelcase. firstWord turns false after the
        /// first segment even when it is empty, so "_abc" gives "Abc" in mixedcase.
        /// </summary>
        public static string ConvertCaseString(string phrase, Case cases)
        {

            phrase = phrase.ToLower();
            string[] splittedPhrase = phrase.Split(new char[] { '_', ' ', '-', '.' });

            var sb = new StringBuilder();
            bool firstWord = true;
            foreach (string s in splittedPhrase)
            {
                char[] toCharArray = s.ToCharArray();
                if (toCharArray.Length > 0)
                {
                    if (cases == Case.mixedcase)
                    {
                        if (firstWord)
                            sb.Append(new string(toCharArray[0], 1).ToLower());
                        else
                            sb.Append(new string(toCharArray[0], 1).ToUpper());

                        sb.Append(new string(toCharArray, 1, toCharArray.Length - 1));
                    }
                    else if (cases == Case.camelcase)
                    {
                        sb.Append(new string(toCharArray[0], 1).ToUpper());
                        sb.Append(new string(toCharArray, 1, toCharArray.Length - 1));
                    }
                }
                firstWord = false;
            }
            return sb.ToString();
        }

        public static string ConvertToPascalCase(string str)
        {
            if (str == null || str.Length == 0)
            {
                return str;
            }

            // Separators include the non-breaking space, and the rest of each word is lowercased:
            // "HTTP_server" gives "HttpServer". Empty pieces from adjacent separators add nothing.
            var strings = str.Split("./ _-\u00A0".ToCharArray());
            for (int i = 0; i < strings.Length; i++)
            {
                if (strings[i].Length > 0)
                {
                    var subStr = strings[i];
                    char firstChar = char.ToUpper(subStr[0]);
                    strings[i] = firstChar + subStr.Substring(1).ToLower();
                }
            }

            return string.Join(string.Empty, strings);
        }
    }
}
