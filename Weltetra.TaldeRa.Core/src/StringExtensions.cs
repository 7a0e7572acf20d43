/*
 * Gathers string helpers for cleanup, casing, line indexing, truncation, edit distance and
 * hashing, plus the Line class that GetLines produces and callers test positions against.
 * ToCamelCase and ToPascalCase share one private builder that splits on whitespace runs and
 * capitalizes each piece. GetLineCnt and GetLines both treat '\n' as the break character but
 * differ at the edges: empty text counts as zero lines but gives one empty Line, and a trailing
 * newline adds a counted line but no Line entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Security.Cryptography;
using System.Globalization;

namespace Weltetra.TaldeRa.Core
{
    public static class StringExtensions
    {
        #region Fields (1) 

        /// <summary>
        /// Matches any run of whitespace, so several spaces or tabs count as a single separator.
        /// </summary>
        private static Regex WhiteSpaceRegex = new Regex(@"\s+");

        #endregion Fields 

        #region Public Methods (15) 

        /// <summary>
        /// Collapses each run of value into a single occurrence, searching from startIndex; text
        /// before startIndex is copied unchanged. Trace of "a,,,b" with ',': "a," is copied, the
        /// empty span between the second and third commas is copied, then "b" is copied, giving
        /// "a,b".
        /// </summary>
        public static string RemoveDuplicates(this string thisString, char value, int startIndex = 0)
        {
            // A string shorter than two characters cannot hold an adjacent pair.
            if(thisString.Length < 2)
                return thisString;
            var firstPos = thisString.IndexOf(value, startIndex);
            if(firstPos < 0)
                return thisString;
            var sb = new StringBuilder(thisString.Length);
            // prevPos marks the start of the text that has not yet been copied.
            int prevPos = 0; 
            while (true)
            {
                var secondPos = thisString.IndexOf(value, firstPos + 1);
                if (secondPos < 0)
                {
                    sb.Append(thisString.Substring(prevPos));
                    return sb.ToString();
                }
                // For an adjacent pair, the text is copied through the first occurrence and the
                // second is skipped by moving prevPos past it.
                if (firstPos + 1 == secondPos)
                {
                    sb.Append(thisString.Substring(prevPos, firstPos - prevPos + 1));
                    prevPos = secondPos + 1;
                }
                firstPos = secondPos;
            }
        } 
        /// <summary>
        /// Only the platform's Environment.NewLine sequence is replaced with the two characters
        /// backslash and n. Where that sequence is "\r\n", a lone "\n" is left as it is.
        /// </summary>
        public static string ToSingleLine(this string thisString)
        {
            return thisString.Replace(Environment.NewLine, "\\n");
        }
        public static string RemoveDiacritics(this string thisString)
        {
            // FormD decomposes "é" into 'e' plus a combining accent, which is a NonSpacingMark and
            // is dropped, so "café" becomes "cafe". The result is not recomposed.
            thisString = thisString.Normalize(NormalizationForm.FormD);

            var stringBuilder = new StringBuilder();
            for (int i = 0; i < thisString.Length; i++)
            {
                char c = thisString[i];
                if (CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark)
                    stringBuilder.Append(c);
            }

            return stringBuilder.ToString();
        }
        public static string ToCamelCase(this string thisString)
        {
            var sb = ToPascalCaseInter(thisString);
            // The guard covers input that is empty or only whitespace, which leaves the builder
            // empty. For "hello world", Pascal gives "HelloWorld", then "helloWorld".
            if (0 < sb.Length)
                sb[0] = char.ToLower(sb[0]);
            return sb.ToString();
        }
        public static string ToPascalCase(this string thisString)
        {
            return ToPascalCaseInter(thisString).ToString();
        }
        public static int GetLineCnt(this string text)
        {
            // Null and empty both count as zero lines.
            if (string.IsNullOrEmpty(text))
                return 0;
            int result = 0;
            for (int i = 0, iLen = text.Length; i < iLen; ++i)
                if (text[i] == '\n')
                    ++result;
            // This is the number of breaks plus one, so "a\nb" and "a\n" both give 2.
            return result + 1;
        }
        public static List<Line> GetLines(this string text)
        {
            // Null or empty text still yields one Line spanning index 0 to 0.
            if (string.IsNullOrEmpty(text))
                return new List<Line>()
                {
                    new Line() { StartIndex = 0, LineIndex = 0, EndIndex = 0 }
                }; 
            var result = new List<Line>();
            var line = new Line() { StartIndex = 0, LineIndex = 0 };
            int ix = 0;
            // putLinePos is the index where the last line ended, or -1 if no break was found.
            int putLinePos = -1;
            int pos = -1;
            while (-1 != (pos = text.IndexOf('\n', pos + 1)))
            {
                // check for oddly written line breaks
                if (text.Length > pos + 1 && '\r' == text[pos + 1])
                {
                    if (pos != 0 && '\r' == text[pos - 1]){} 
                    else pos++;
                }

                // EndIndex is inclusive and points at the break character. In "ab\ncd" the first
                // line runs from 0 to 2.
                line.EndIndex = pos;
                result.Add(line);
                line = new Line() { StartIndex = pos + 1, LineIndex = ++ix };
                putLinePos = pos;
            }
            // A final line is added if any text follows the last break, or if there was no break
            // at all. "ab\ncd" gets a second line from 3 to 4. "ab\n" gets no empty last line.
            if ((-1 == putLinePos && text.Length > 0) || line.StartIndex < text.Length)
            {
                text.Substring(line.StartIndex);
                // The last character's index, consistent with the inclusive EndIndex.
                line.EndIndex = text.Length -1; 
                result.Add(line);
            }
            return result;
        }
        /// <summary>
        /// Null gives an empty string, and text within maxLength is returned unchanged. Otherwise
        /// maxLength + 1 characters are kept, so a word that ends exactly at the limit and is
        /// followed by a space survives. The text is then cut at the last space, and the suffix is
        /// appended. For "hello world foo" with 8, "hello wor" is cut to "hello", giving "hello
        /// ..". With no space, maxLength + 1 characters remain, so the result can exceed maxLength.
        /// </summary>
        public static string Truncate(this string text, int maxLength, string suffix = " ..")
        {
            if (text == null)
                return string.Empty;
            if (text.Length > maxLength)
            {
                text = text.Substring(0, maxLength + 1);
                var lastSpacePos = text.LastIndexOf(" ");
                if (lastSpacePos != -1)
                    text = text.Substring(0, Math.Min(text.Length,lastSpacePos));
                if (suffix != null)
                    text += suffix;
            }
            return text;
        }
        /// <summary>
        /// Calculates Levenshtein Distance between two strings. http://en.wikipedia.org/wiki/Levenshtein_distance
        /// </summary>
        public static int LevenshteinDistanceTo(this string s1, string s2, int subtitutionCost = 1)
        {
            // Null and empty both count as length 0, so the distance is the other string's length.
            int n = (string.IsNullOrEmpty(s1)) ? 0 : s1.Length;
            int m = (string.IsNullOrEmpty(s2)) ? 0 : s2.Length;
            if (n == 0)
                return m;
            if (m == 0)
                return n;
            // Only two rows of the edit matrix are kept, so memory grows with s2's length only.
            int[] d = new int[m + 1];
            // h starts as the row for an empty prefix of s1: turning it into the first i
            // characters of s2 costs i insertions.
            int[] h = new int[m + 1];
            for (int i = 0; i < (m + 1); i++)
                h[i] = i;
            for (int i = 1; i <= n; i++)
            {
                d[0] = i;
                for (int j = 1; j <= m; j++)
                {
                    // Equal characters cost nothing and take the diagonal value. Insertion and
                    // deletion cost 1, and substitution costs subtitutionCost; a cost of 2 makes
                    // substitution no cheaper than a delete plus an insert.
                    if (s1[i - 1] == s2[j - 1])
                    {
                        d[j] = h[j - 1];
                    }
                    else
                    {
                        int nbCaraAdd = h[j] + 1;
                        int nbCarDeleted = d[j - 1] + 1;
                        int nbCaraModified = h[j - 1] + subtitutionCost;
                        d[j] = Math.Min(nbCaraAdd, Math.Min(nbCarDeleted, nbCaraModified));
                    }
                }
                // The rows are swapped so h holds the row just finished and d can be overwritten;
                // this is why the answer is read from h[m]. For "kitten" and "sitting" with the
                // default cost, the result is 3.
                var tmp = h;
                h = d;
                d = tmp;
            }
            return h[m];
        }

        /// <summary>
        /// The result is always 32 uppercase hexadecimal characters, from the MD5 of the UTF-8
        /// bytes of input.
        /// </summary>
        public static string GetMD5Hash(this string input)
        {
            using(MD5 md5 = MD5.Create())
            {
            // Convert the input string to a byte array and compute the hash. 
                byte[] data = Encoding.UTF8.GetBytes(input);
                data = md5.ComputeHash(data);
        
                // Create a new Stringbuilder to collect the bytes 
                // and create a string.
                StringBuilder sBuilder = new StringBuilder(33);

                // Loop through each byte of the hashed data  
                // and format each one as a hexadecimal string. 
                for (int i = 0; i < data.Length; i++)
                {
                    // "X2" pads with a leading zero and uses uppercase letters, so byte 10 becomes
                    // "0A".
                    sBuilder.Append(data[i].ToString("X2"));
                }

                // Return the hexadecimal string. 
                return sBuilder.ToString();
            }
        }

        #endregion Public Methods 

        #region Private Methods (1) 

        private static StringBuilder ToPascalCaseInter(string thisString)
        {
            // Leading or trailing whitespace produces empty pieces, which the filter below drops.
            // For example, "  my  first name" becomes "MyFirstName".
            string[] splittedName = WhiteSpaceRegex.Split(thisString);
            var sb = new StringBuilder();
            foreach (var s in splittedName.Where(s => !string.IsNullOrWhiteSpace(s)))
            {
                // Only the first character is upper-cased; the rest keep their case, so "hELLO"
                // becomes "HELLO".
                sb.Append(char.ToUpper(s[0]));
                if (1 < s.Length)
                    sb.Append(s.Substring(1));
            }
            return sb;
        }

        #endregion Private Methods 
    }

    /// <summary>
    /// A zero-based line number with inclusive start and end character indexes into the text given
    /// to GetLines. The setters are internal, so only this assembly fills them.
    /// </summary>
    public class Line
    {
        #region Public Properties (3) 

        public int LineIndex { get; internal set; }
        public int StartIndex { get; internal set; }
        public int EndIndex { get; internal set; }

        #endregion Public Properties 

        #region Public Methods (2) 

        public override string ToString()
        {
            return string.Format("Line:{0}, From:{1}, To:{2}", LineIndex, StartIndex, EndIndex);
        }
        public bool ContainsPosition(int index)
        {
            // Both ends are included, so the break character at EndIndex belongs to the line it
            // ends.
            return index >= StartIndex && index <= EndIndex;
        }

        #endregion Public Methods 
    }

    /// <summary>
    /// Adds no members; it is ObservableCollection&lt;string&gt; under its own non-generic type
    /// name.
    /// </summary>
    public class StringObservableCollection : System.Collections.ObjectModel.ObservableCollection<string>
    {
    }

}
