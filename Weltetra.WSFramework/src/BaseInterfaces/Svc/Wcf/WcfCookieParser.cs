/*
 * Reads the Cookie header of the current WCF http request and turns it into an
 * HttpCookieCollection. GetRequestCookies gets the header through GetCookieHeader, which needs an
 * active OperationContext with http request properties, and passes any non-empty header to
 * ParseCookieHeader. The parser walks the string with one index. ParseNameValuePair reads a name
 * and ParseValue reads the value after '='. Each returns the position of the separator that ended
 * it, and the caller reads that separator before stepping past it.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Web;

namespace Weltetra.WSFramework.BaseInterfaces.Svc.Wcf
{
    /// <summary>
    /// Reads the cookies sent with the current WCF http request.
    /// </summary>
    public static class WcfCookieParser
    {
        /// <summary>
        /// IndexOfAny stops at the first of these: '=' ends a name and starts a value, while ';'
        /// and ',' end a whole pair.
        /// </summary>
        private static char[] mSepChars = new char[] { '=', ';', ',' };

        /// <summary>
        /// Returns cookies of the current WCF http request.
        /// </summary>
        /// <returns>Parsed cookies, empty collection if there is no cookie header.</returns>
        public static HttpCookieCollection GetRequestCookies()
        {
            string header = GetCookieHeader();
            if (string.IsNullOrEmpty(header))
            {
                return new HttpCookieCollection();
            }
            return ParseCookieHeader(header);
        }

        /// <summary>
        /// Reads the Cookie header of the current WCF http request.
        /// </summary>
        private static string GetCookieHeader()
        {
            if (OperationContext.Current == null)
            {
                throw new InvalidOperationException("Method was called outside of WCF call");
            }
            HttpRequestMessageProperty requestProperty = (HttpRequestMessageProperty)OperationContext.Current.IncomingMessageProperties["httpRequest"];
            if (requestProperty == null)
            {
                throw new InvalidOperationException("Method was called outside of http WCF call");
            }
            // A request without a Cookie header gives null here, which GetRequestCookies turns
            // into an empty collection.
            return requestProperty.Headers["Cookie"];
        }

        /// <summary>
        /// Parses the Cookie header. $Path and $Domain attributes are applied to the preceding cookie.
        /// </summary>
        private static HttpCookieCollection ParseCookieHeader(string header)
        {
            if (string.IsNullOrEmpty(header))
            {
                throw new ArgumentNullException("header");
            }
            int index = 0;
            HttpCookieCollection cookies = new HttpCookieCollection();
            HttpCookie lastCookie = null;
            // Starts as ',' so the first pair is always a cookie, because an attribute is only
            // recognised right after a ';'.
            char separator = ',';
            for (; index < header.Length; index++)
            {
                NameValuePair pair;
                // The returned index points at the separator that ended this pair, or at
                // header.Length; the loop's increment then skips that separator.
                index = ParseNameValuePair(header, index, out pair);
                if (pair != null)
                {
                    bool isAttribute = false;
                    // Example: in "a=1; $Path=/x, b=2" the pair $Path=/x follows ';' and cookie a,
                    // so it sets a.Path to "/x". The same pair after ',' or as the first pair
                    // becomes a cookie of its own, and so does any other $ name such as $Version.
                    if (';' == separator && lastCookie != null && !string.IsNullOrEmpty(pair.Name) && '$' == pair.Name[0])
                    {
                        if (string.Equals("$Path", pair.Name, StringComparison.InvariantCultureIgnoreCase))
                        {
                            lastCookie.Path = pair.Value;
                            isAttribute = true;
                        }
                        else if (string.Equals("$Domain", pair.Name, StringComparison.InvariantCultureIgnoreCase))
                        {
                            lastCookie.Domain = pair.Value;
                            isAttribute = true;
                        }
                    }
                    if (!isAttribute)
                    {
                        lastCookie = new HttpCookie(pair.Name, pair.Value);
                        cookies.Add(lastCookie);
                    }
                }
                // Only ';' or ',' can be read here, since a '=' is always consumed by ParseValue.
                // It decides whether the next pair may be an attribute.
                if (index < header.Length)
                {
                    separator = header[index];
                }
            }
            return cookies;
        }

        /// <summary>
        /// Parses one name (and optional value) starting at the given index.
        /// </summary>
        /// <returns>Index of the separator that ends the pair.</returns>
        private static int ParseNameValuePair(string header, int startIndex, out NameValuePair pair)
        {
            int sepIndex = header.IndexOfAny(mSepChars, startIndex);
            // A name with no '=' before the next ';' or ',' gives a pair with a null value. For
            // example, "secure; a=1" yields a cookie named secure with no value.
            if (0 < sepIndex)
            {
                pair = new NameValuePair(GetTrimmedSubstring(header, startIndex, sepIndex), null);
                if ('=' == header[sepIndex])
                {
                    return ParseValue(header, sepIndex + 1, out pair.Value);
                }
                return sepIndex;
            }
            // With no separator left, the rest is a final bare name. Trailing whitespace, as after
            // "a=1; ", gives no pair at all.
            string rest = header.Substring(startIndex);
            if (!string.IsNullOrWhiteSpace(rest))
            {
                pair = new NameValuePair(rest.Trim(), null);
            }
            else
            {
                pair = null;
            }
            return header.Length;
        }

        /// <summary>
        /// Parses a cookie value; quoted parts may contain separators.
        /// </summary>
        /// <returns>Index of the separator that ends the value.</returns>
        private static int ParseValue(string header, int startIndex, out string cookieValue)
        {
            int index = startIndex;
            for (; index < header.Length; index++)
            {
                char c = header[index];
                // A quoted section is skipped as a whole. In a="x;y"; b=2 the value of a is "x;y"
                // with its quotes kept, because only whitespace is trimmed.
                if ('"' == c)
                {
                    index = header.IndexOf('"', index + 1);
                    if (0 > index)
                    {
                        // An unmatched quote takes the rest of the header: the loop's increment
                        // moves index to header.Length, and the code after the loop returns
                        // everything from startIndex.
                        index = header.Length - 1;
                    }
                }
                else if (',' == c || ';' == c)
                {
                    cookieValue = GetTrimmedSubstring(header, startIndex, index);
                    return index;
                }
            }
            cookieValue = GetTrimmedSubstring(header, startIndex, index);
            return index;
        }

        private static string GetTrimmedSubstring(string text, int startIndex, int index)
        {
            return text.Substring(startIndex, index - startIndex).Trim();
        }

        /// <summary>
        /// Value is a field rather than a property, which lets ParseNameValuePair pass it directly
        /// as an out argument to ParseValue.
        /// </summary>
        internal sealed class NameValuePair
        {
            public string Name;
            public string Value;

            public NameValuePair(string name, string value)
            {
                Name = name;
                Value = value;
            }

            public NameValuePair()
            {
            }

            public override string ToString()
            {
                return string.Format("{0}={1}", Name, Value);
            }
        }
    }
}
