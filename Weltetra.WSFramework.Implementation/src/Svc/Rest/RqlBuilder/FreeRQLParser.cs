/*
 * Parses an RQL-style query string into a tree of Term objects through a chain of regex rewrites.
 * Parse first turns comparison operators into =name= form, slash runs into parenthesised lists,
 * and comparisons into call syntax such as eq(a,b). A final regex pass walks the tokens in order,
 * and TermTreeBuilder grows the tree by changing thread-static state: the current term, the root,
 * a cache of notable arguments and the $n parameters. Each plain token becomes a typed value
 * through a converter, picked by a "name:" prefix or else the default one. Parent links are
 * stripped before the root is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Text.RegularExpressions;

namespace Weltetra.WSFramework.Svc.Rest.RqlBuilder
{
    public class FreeRQLParser
    {
        /// <summary>
        /// Used only by ComparisonToCall for operators shorter than three characters, e.g. "!="
        /// becomes "ne".
        /// </summary>
        private static Dictionary<string, string> operatorMap = new Dictionary<string, string>() { { "=", "eq" }, { "==", "eq" }, { ">", "gt" }, { ">=", "ge" }, { "<", "lt" }, { "<=", "le" }, { "!=", "ne" } };
        public static Dictionary<string, string> commonOperatorMap = new Dictionary<string, string>() { { "and", "&" }, { "or", "|" }, { "eq", "=" }, { "ne", "!=" }, { "le", "<=" }, { "ge", ">=" }, { "lt", "<" }, { "gt", ">" } };
        /// <summary>
        /// Exact literals that the auto converters return before any number parsing; "null" and
        /// "undefined" both give null.
        /// </summary>
        public static Dictionary<string, object> autoConverted = new Dictionary<string, object>() { { "true", true }, { "false", false }, { "null", null }, { "undefined", null }, { "Infinity", double.PositiveInfinity }, { "-Infinity", double.NegativeInfinity } };
        /// <summary>
        /// A replacement strategy for JsReplace, called once per match with that match's groups.
        /// </summary>
        private abstract class Callback
        {
            public abstract string function(params object[] args);
        }
        /// <summary>
        /// Returns the same text for every match, whatever was matched.
        /// </summary>
        private class Function : Callback
        {
            private string value;
            public Function(string value)
            {
                this.value = value;
            }
            public override string function(params object[] args)
            {
                return value;
            }
        }
        /// <summary>
        /// Prefixes its value to args[0], the whole-match Group, whose text comes in through string
        /// concatenation; with "\" and a match "*" it returns "\*".
        /// </summary>
        private class FunctionArgs : Callback
        {
            private string value;
            public FunctionArgs(string value)
            {
                this.value = value;
            }
            public override string function(params object[] args)
            {
                return value + args[0];
            }
        }

        /// <summary>
        /// Keyed by the names in lastSeen and by primaryKeyName, and reset at the start of each
        /// Parse.
        /// </summary>
        [ThreadStatic]
        private static Dictionary<object, object> topTermCache;
        /// <summary>
        /// term is the insertion point while the tree is built and topTerm is its root; being
        /// thread-static, they start null on each thread until Parse sets them.
        /// </summary>
        [ThreadStatic]
        private static Term term, topTerm;

        /**
         * Runs a Javascript-like regular expression replacement
         * @param source - a source string on which the replaceWith function will be applied on each of matches
         * @param regexp - a regular expression
         * @param replaceWith - a function invoked for every regular expression match, must have arguments (args is an array) as follows: [whole match, replacement input, operator, operands, "?" if open paranthesis found, ")" if closing paranthesis found]; input and operands can come not in proper order 
         * @returns string - a string with all occurances matching regexp replaced with the return value of replaceWith
         */
        private static string JsReplace(string source, string regexp, Callback replaceWith)
        {
            // Matches are found once on the original text, and the replacements are spliced into a
            // copy, so later match positions have to be shifted.
            Regex reg = new Regex(regexp);
            MatchCollection matches = reg.Matches(source);
            string result = new string(source.ToArray());
            object[] replaceArgs = null;
            string replacement;
            int pos, offset = 0;
            foreach (Match match in matches)
            {
                // Groups[0] is the whole match, so args[1] is the first capture group; the extra
                // last slot stays null.
                replaceArgs = new object[match.Groups.Count + 1];
                match.Groups.CopyTo(replaceArgs, 0);
                replacement = replaceWith.function(replaceArgs);
                // offset adds up the length changes so far; replacing "<" (1 char) with "=lt=" (4
                // chars) adds 3, so every later match lands 3 characters further right.
                pos = match.Index + offset;
                result = result.Substring(0, pos) + replacement + result.Substring(pos + match.Value.Length);
                offset += replacement.Length - match.Value.Length;
            }
            return result;
        }

        /// <summary>
        /// Appends the new term as a child of the current term and makes it current. For names in
        /// lastSeen it caches the term's argument list by reference, so arguments added later show
        /// up in the cache.
        /// </summary>
        private static void Call(Term newTerm)
        {
            term.Args.AddLast(newTerm);
            term = newTerm;
            if (lastSeen.IndexOf(term.Name) >= 0)
            {
                topTermCache[term.Name] = term.Args;
            }
        }

        /// <summary>
        /// An unnamed group takes the first conjunction it sees. After "eq(a,1)&amp;eq(b,2)" the
        /// root is "and", and a following "|" in the same group throws.
        /// </summary>
        private static void SetConjunction(string _operator)
        {
            if (term.Name == null || term.Name.Length == 0)
            {
                term.Name = _operator;
            }
            else if (!term.Name.Equals(_operator))
            {
                throw new Exception("Can not mix conjunctions within a group, use paranthesis around each set of same conjuctions (& and |)");
            }
        }
        /*this function strips parent references*/
        private static object RemoveParentProperty(Term obj)
        {
            if (obj != null && obj.Args != null)
            {
                obj.Parent = null;
                foreach (object i in obj.Args)
                {

                    if (i is Term)
                    {
                        RemoveParentProperty((Term)i);
                    }
                }
            }
            return obj;
        }

        /*
         * default field name for id, define when field name may not match id or _id, but query should allow "id"
         */
        public static object primaryKeyName = "id";

        /*
         * contains the last seen arguments for defined list of argument 
         */
        public static List<string> lastSeen = new List<string>() { "sort", "select", "values", "limit" };
        /*
         * Specify false to ignore json-query type comparisons
         */
        public static bool jsonQueryCompatible = true;

        /*
         * converts a primitive string into a typed value
         */
        public static Dictionary<string, Converter> converters = new Dictionary<string, Converter>() { { "auto", new AutoConverter() }, { "autoEnhanced", new AutoEnhancedConverter() }, { "number", new NumberConverter() }, { "epoch", new EpochConverter() }, { "isodate", new IsodateConverter() }, { "boolean", new BooleanConverter() }, { "string", new StringConverter() }, { "date", new DateConverter() }, { "re", new ReConverter() }, { "RE", new REConverter() }, { "glob", new GlobConverter() }, { "default", new AutoEnhancedConverter() } };

        /// <summary>
        /// Holds the values for $n placeholders, because TermTreeBuilder runs as a callback and has
        /// no other way to reach them.
        /// </summary>
        [ThreadStatic]
        private static object[] parameters;

        /// <summary>
        /// An instance method, but all its state is thread-static, so on one thread each call
        /// resets the state left by the previous one.
        /// </summary>
        public object Parse(string query, object[] parameters)
        {
            FreeRQLParser.parameters = parameters;
            // A null query is treated as empty, which yields a root term with no name and no
            // arguments.
            if (query == null)
            {
                query = "";
            }
            term = new Term();
            topTerm = term;
            topTermCache = new Dictionary<object, object>();
            if (query.IndexOf('?') == 0)
            {
                throw new Exception("Query must not start with ?");
            }

            /* if ecmascript/js style comparisons expressions are used (>, <, >=, <=), convert them into functional style (gt, lt, ge, le)  */
            if (jsonQueryCompatible)
            {
                // The two-character operators must be replaced first; otherwise "a<=3" would
                // become "a=lt==3".
                query = FreeRQLParser.JsReplace(query, "<=", new Function("=le="));
                query = FreeRQLParser.JsReplace(query, ">=", new Function("=ge="));
                query = FreeRQLParser.JsReplace(query, "<", new Function("=lt="));
                query = FreeRQLParser.JsReplace(query, ">", new Function("=gt="));
            }
            // Any run holding a slash becomes a parenthesised list, e.g. "foo/bar=3" becomes
            // "(foo,bar)=3", which the comparison pass accepts as a grouped left side.
            if (query.IndexOf("/") > -1)
            {
                query = FreeRQLParser.JsReplace(query, "[\\+\\*\\$\\-:\\w%\\._]*\\/[\\+\\*\\$\\-:\\w%\\._\\/]*", new SlashedGroupToArgs());
            }

            /* convert = operator ( complex values (array, call, object literal "(" "[" "{" ) or single values ) )  */
            query = FreeRQLParser.JsReplace(query, "(\\([\\+\\*\\$\\-:\\w%\\._,]+\\)|[\\+\\*\\$\\-:\\w%\\._]*|)([<>!]?=(?:[\\w]*=)?|>|<)(\\([\\+\\*\\$\\-:\\w%\\._,]+\\)|[\\+\\*\\$\\-:\\w%\\._]*|)", new ComparisonToCall());
            if (query.IndexOf('?') == 0)
            {
                query = query.Substring(1); // remove initial '?';
            }
            // Each match is a ")", or an optional conjunction followed by a name and an optional
            // "(". Matched tokens are replaced with nothing, so whatever text is left (a space,
            // for example) is an illegal character.
            string leftOver = FreeRQLParser.JsReplace(query, "(\\))|([&\\|,])?([\\+\\*\\$\\-:\\w%\\._]*)(\\(?)", new TermTreeBuilder());
            // A non-null parent means the walk ended inside a call or group that was never closed.
            if (term.Parent != null)
            {
                throw new Exception("Opening paranthesis without a closing paranthesis");
            }
            else if (leftOver != null && !leftOver.Equals(""))
            {
                throw new Exception("Illegal character in query string encountered " + leftOver);
            }
            RemoveParentProperty(topTerm);
            return topTerm;
        }

        /// <summary>
        /// Turns "a/b/c" into "(a,b,c)"; args[0] is the whole match.
        /// </summary>
        private class SlashedGroupToArgs : Callback
        {
            public override string function(params object[] args)
            {
                string group = args[0].ToString();
                return "(" + group.Replace("/", ",") + ")"; // make instead of property test(F1,F2,F3) style
            }
        }

        /// <summary>
        /// The comparison pass captures the left side, the operator and the right side, and each
        /// side may be a parenthesised comma list or a plain token. "price=lt=5" becomes
        /// "lt(price,5)" and "a!=b" becomes "ne(a,b)".
        /// </summary>
        private class ComparisonToCall : Callback
        {/* convert comparisions into operators */
            public override string function(params object[] args)
            {
                string input = args[1].ToString();
                string op = args[2].ToString();
                string value = args[3].ToString();
                // Short forms like "=", "==", "!=", ">=" must appear in operatorMap, or the query
                // is rejected.
                if (op.Length < 3)
                {
                    if (!operatorMap.Keys.Contains(op))
                    {
                        throw new Exception("Illegal operator " + op);
                    }
                    op = operatorMap[op];
                }
                else
                { /* convert json-query style equalities (e.g. =lt=) into equalities supported here */
                    // Strips the surrounding '=' characters, so "=ge=" gives "ge".
                    op = op.Substring(1, op.Length - 2);
                }
                return op + '(' + input + "," + value + ")";
            }
        }

        /// <summary>
        /// Called once per token, in query order, so the tree is built purely through side effects
        /// on the thread-static term.
        /// </summary>
        private class TermTreeBuilder : Callback
        {/* cration of tree structure */

            public override string function(params object[] args)
            {
                // A group that took no part in the match gives "", so the null checks below in
                // effect test for emptiness.
                string closedParan = args[1].ToString();
                string conjunction = args[2].ToString();
                string propertyName = args[3].ToString();
                string openParan = args[4].ToString();
                if (conjunction != null && conjunction.Length != 0)
                { // set the conjunction if one is provided
                    if ("&".Equals(conjunction))
                    {
                        SetConjunction("and");
                    }
                    if ("|".Equals(conjunction))
                    {
                        SetConjunction("or");
                    }
                }
                // A name followed by "(" opens a call; a bare "(" opens an unnamed group term.
                if (openParan != null && openParan.Length != 0)
                { // add a call term and descend
                    Call(new Term() { Name = propertyName, Parent = term }); //creation of new terms
                }
                else if (closedParan != null && closedParan.Length != 0)
                {
                    // close a paren, but only if there is an opening paren
                    bool isGroup = string.IsNullOrEmpty(term.Name);
                    // Climbing to the parent ends the current call; at the root the parent is
                    // null, so an unmatched ")" is reported.
                    term = term.Parent as Term;
                    if (term == null)
                    {
                        throw new Exception("Closing paranthesis without an opening paranthesis");
                    }
                    // A closed unnamed group, such as the list from "in(x,(1,2))", is replaced in
                    // its parent by its raw argument list. A group that took a conjunction is
                    // named "and" or "or" and stays a term.
                    if (isGroup)
                    {
                        LinkedList<object> groupArgs = ((Term)term.Args.Last.Value).Args;
                        term.Args.RemoveLast();
                        term.Args.AddLast(groupArgs);
                    }
                }
                else if ((propertyName != null && propertyName.Length != 0) || ",".Equals(conjunction))
                {
                    // add an argument to the current Term
                    term.Args.AddLast(propertyName.Length != 0 ? StringToValue(propertyName, parameters) : propertyName);
                    // Also reached for a bare comma, which adds an empty-string argument, so
                    // "f(a,,b)" gives a, "", b.
                    if (lastSeen.IndexOf(term.Name) >= 0)
                    {
                        topTermCache[term.Name] = term.Args;
                    }
                    // "id=5" becomes "eq(id,5)". The default converter turns 5 into 5.0, and the
                    // cache gets its string form, while Regex values from re: or glob: are kept as
                    // they are.
                    if ("eq".Equals(term.Name) && object.Equals(term.Args.ElementAt(0), primaryKeyName) && term.Args.Count > 1)
                    {
                        object id = term.Args.ElementAt(1);
                        if (id != null && !(id is Regex))
                        {
                            id = id.ToString();
                        }
                        topTermCache[primaryKeyName] = id;
                    }
                }
                return ""; // empty string will ignore it, because the whole Parse function iterator works on the JsReplace
            }
        }

        /// <summary>
        /// "$1" maps to parameters[0], and "$0" or an absent parameter array gives null. "number:5"
        /// uses NumberConverter, while an unknown prefix such as "a:b" keeps the whole text for the
        /// default converter.
        /// </summary>
        private static object StringToValue(string str, object[] parameters)
        {
            Converter converter = converters["default"];
            // Callers pass only non-empty strings, so the first character always exists.
            if (str.ElementAt(0) == '$')
            {
                // int.Parse throws on text such as "$x".
                int parameterIndex = int.Parse(str.Substring(1)) - 1;
                if (parameterIndex < 0 || parameters == null)
                {
                    return null;
                }
                else
                {
                    return parameters[parameterIndex];
                }
            }

            else if (str.IndexOf(":") > -1)
            {
                // The limit of 2 splits only at the first colon, so "re:a:b" uses pattern "a:b".
                string[] parts = str.Split(new string[] { ":" }, 2, StringSplitOptions.None);//2 = limit.. split when hits	 colon
                Converter namedConverter;
                converters.TryGetValue(parts[0], out namedConverter);
                if (namedConverter != null)
                {
                    converter = namedConverter;
                    str = parts[1];
                }
            }
            return converter.convert(str);
        }

        /// <summary>
        /// Turns the raw token text of one argument into a typed value.
        /// </summary>
        public abstract class Converter
        {
            public abstract object convert(string str);
        }

        /// <summary>
        /// Tries the literal table, then double.Parse, then falls back to the URL-decoded string.
        /// </summary>
        private class AutoConverter : Converter
        {
            public override object convert(string str)
            {
                if (autoConverted.Keys.Contains(str))
                {
                    return autoConverted[str];
                }

                double val = 0;
                try
                {
                    val = double.Parse(str);
                }
                catch (System.Exception)
                {
                    str = SafeUriEncoder.decode(str);
                    if (jsonQueryCompatible && str.ElementAt(0) == '\'' && str.ElementAt(str.Length - 1) == '\'')
                    {
                        throw new NotImplementedException("DON'T NEED THIS");
                    }
                    return str;
                };
                return val;
            }
        }
        /// <summary>
        /// This is the default converter. It tries a number before a date, so "5" stays a number,
        /// and any other text DateTime.Parse accepts becomes a DateTime instead of a string.
        /// </summary>
        private class AutoEnhancedConverter : Converter
        {
            public override object convert(string str)
            {
                if (autoConverted.Keys.Contains(str))
                {
                    return autoConverted[str];
                }

                try
                {
                    double val = double.Parse(str);
                    return val;
                }
                catch (System.Exception)
                {
                    try
                    {
                        System.DateTime val = DateTime.Parse(str);
                        return val;
                    }
                    catch (System.Exception)
                    {
                        str = SafeUriEncoder.decode(str);
                        if (jsonQueryCompatible && str.ElementAt(0) == '\'' && str.ElementAt(str.Length - 1) == '\'')
                        {
                            throw new NotImplementedException("DON'T NEED THIS");
                        }
                        return str;
                    }
                }
            }
        }
        /// <summary>
        /// Wraps any parse failure in an exception naming the bad input.
        /// </summary>
        private class NumberConverter : Converter
        {
            public override object convert(string str)
            {
                try
                {
                    double val = double.Parse(str);
                    return val;
                }
                catch (System.Exception)
                {
                    throw new Exception("Invalid number " + str);
                }
            }
        }
        /// <summary>
        /// Accepts only whole milliseconds; "1.5" or an out-of-range result is reported as an
        /// invalid date.
        /// </summary>
        private class EpochConverter : Converter
        {
            public override object convert(string str)
            {
                try
                {
                    // Milliseconds since 1970-01-01 UTC.
                    long val = long.Parse(str);
                    return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddMilliseconds(val);
                }
                catch (System.Exception)
                {
                    throw new Exception("Invalid date " + str);
                }
            }
        }

        /// <summary>
        /// Pads a partial ISO value: fewer than 4 characters are left-padded with zeros, then the
        /// template's tail from the current length is appended. A 7-character value gets
        /// "-01T00:00:00Z", and text at least as long as the template gets nothing appended.
        /// </summary>
        private class IsodateConverter : Converter
        {
            public override object convert(string str)
            {
                str = SafeUriEncoder.decode(str);
                string d = "0000".Substring(0, Math.Max(0, 4 - str.Length)) + str;
                d += "0000-01-01T00:00:00Z".Substring(Math.Min(d.Length, "0000-01-01T00:00:00Z".Length));
                return converters["date"].convert(d);
            }
        }


        /// <summary>
        /// A trailing "+hhmm" or "-hhmm" offset is rewritten with a colon, e.g. "+0530" to
        /// "+05:30". If DateTime.Parse still fails, the text is tried as epoch milliseconds.
        /// </summary>
        private class DateConverter : Converter
        {
            public override object convert(string str)
            {
                str = SafeUriEncoder.decode(str);
                if (Regex.Match(str, @".*[+-]\d\d\d\d$").Success)
                {
                    str = str.Substring(0, str.Length - 2) + ":" + str.Substring(str.Length - 2);
                }

                try
                {
                    return DateTime.Parse(str);
                }
                catch (System.Exception)
                {
                    try
                    {
                        return converters["epoch"].convert(str);
                    }
                    catch (System.Exception)
                    {
                        throw new Exception("Invalid date " + str);
                    }
                }
            }
        }

        /// <summary>
        /// bool.Parse accepts "true" or "false" in any case and throws its own FormatException
        /// otherwise.
        /// </summary>
        private class BooleanConverter : Converter
        {
            public override object convert(string str)
            {
                return bool.Parse(str);
            }
        }

        private class StringConverter : Converter
        {
            public override object convert(string str)
            {
                return SafeUriEncoder.decode(str);
            }
        }

        /// <summary>
        /// "re:" builds a case-insensitive pattern, while "RE:" below builds a case-sensitive one.
        /// </summary>
        private class ReConverter : Converter
        {
            public override object convert(string str)
            {
                return new Regex(SafeUriEncoder.decode(str), RegexOptions.IgnoreCase);
            }
        }

        private class REConverter : Converter
        {
            public override object convert(string str)
            {
                return new Regex(SafeUriEncoder.decode(str));
            }
        }

        /// <summary>
        /// "ab*" is escaped to "ab\*" and then becomes "ab.*" and "^ab.*". The trailing ".*" is
        /// then dropped, giving "^ab". "a.b" becomes "^a\.b$". Matching ignores case.
        /// </summary>
        private class GlobConverter : Converter
        {
            public override object convert(string str)
            {
                str = SafeUriEncoder.decode(str);
                // Every regex metacharacter in the class is prefixed with a backslash, so only the
                // glob wildcards are turned back into patterns below.
                str = JsReplace(str, @"([\\|\||\(|\)|\[|\{|\^|\$|\*|\+|\?|\.|\<|\>])", new FunctionArgs(@"\"));
                str = JsReplace(str, @"\\\*", new Function(".*"));
                str = JsReplace(str, @"\\\?", new Function(@".?"));
                // A leading ".*" means unanchored, so it is removed rather than kept. Otherwise
                // the pattern is anchored with "^", and the end is treated the same way with "$".
                if (!str.StartsWith(".*", StringComparison.Ordinal))
                {
                    str = '^' + str;
                }
                else
                {
                    str = str.Substring(2);
                }
                if (!str.EndsWith(".*", StringComparison.Ordinal))
                {
                    str = str + '$';
                }
                else
                {
                    str = str.Substring(0, str.Length - 2);
                }

                return new Regex(str, RegexOptions.IgnoreCase);
            }
        }

        /// <summary>
        /// UTF-8 URL decoding and encoding; any failure is rethrown as a plain Exception with the
        /// same message.
        /// </summary>
        public static class SafeUriEncoder
        {
            public static string decode(string source)
            {
                try
                {
                    // HttpUtility.UrlDecode also turns '+' into a space.
                    return HttpUtility.UrlDecode(source, Encoding.UTF8);
                }
                catch (Exception e)
                {
                    throw new Exception(e.Message);
                }
            }

            public static string encodeQuery(string source)
            {
                try
                {
                    // HttpUtility.UrlEncode writes spaces as '+'.
                    return HttpUtility.UrlEncode(source, Encoding.UTF8);
                }
                catch (Exception e)
                {
                    throw new Exception(e.Message);
                }
            }
        }
    }
}
