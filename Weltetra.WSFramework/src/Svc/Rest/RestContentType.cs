using System;
using System.Globalization;
using System.Text;

namespace Weltetra.WSFramework.Svc.Rest
{
    /// <summary>
    /// Media type of an HTTP Content-Type or one Accept entry, e.g. "application/xml; charset=utf-8; q=0.5".
    /// A "*" type or subtype is kept as null, so null matches anything.
    /// </summary>
    public class RestContentType
    {
        /// <summary>
        /// Main type (e.g. "application"); null for "*"
        /// </summary>
        public string Type { get; private set; }

        /// <summary>
        /// Subtype (e.g. "xml"); null for "*"
        /// </summary>
        public string SubType { get; private set; }

        /// <summary>
        /// Quality (q parameter), 1 when not given
        /// </summary>
        public float Q { get; private set; }

        /// <summary>
        /// Content type this one was chosen for (the asked one); it supplies the charset when this
        /// one has none.
        /// </summary>
        public RestContentType Parent { get; private set; }

        private string mCharSet;

        /// <summary>
        /// charset parameter, else the parent's; null when neither has one
        /// </summary>
        public string CharSet
        {
            get { return mCharSet ?? (Parent != null ? Parent.CharSet : null); }
        }

        /// <summary>
        /// Encoding named by CharSet; UTF-8 (without byte order mark) when there is no charset.
        /// </summary>
        public Encoding Encoding
        {
            get
            {
                string charSet = CharSet;
                return string.IsNullOrEmpty(charSet) ? new UTF8Encoding(false) : Encoding.GetEncoding(charSet);
            }
        }

        /// <summary>
        /// Parses a header value: "type/subtype" followed by ";name=value" parameters, of which
        /// charset and q are kept. A missing subtype (e.g. "*") counts as "*".
        /// </summary>
        public RestContentType(string contentType)
        {
            Q = 1f;
            string[] parts = contentType.Split(';');
            string[] mediaRange = parts[0].Trim().Split('/');
            Type = WildcardToNull(mediaRange[0]);
            SubType = mediaRange.Length > 1 ? WildcardToNull(mediaRange[1]) : null;

            for (int i = 1; i < parts.Length; i++)
            {
                int idx = parts[i].IndexOf('=');
                if (idx < 0)
                {
                    continue;
                }
                string name = parts[i].Substring(0, idx).Trim();
                string value = parts[i].Substring(idx + 1).Trim().Trim('"');
                if (name.Equals("q", StringComparison.OrdinalIgnoreCase))
                {
                    float q;
                    if (float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out q))
                    {
                        Q = q;
                    }
                }
                else if (name.Equals("charset", StringComparison.OrdinalIgnoreCase))
                {
                    mCharSet = value;
                }
            }
        }

        /// <summary>
        /// Creates a content type from its parts; parent may be null.
        /// </summary>
        public RestContentType(string type, string subType, RestContentType parent, float q)
        {
            Type = WildcardToNull(type);
            SubType = WildcardToNull(subType);
            Parent = parent;
            Q = q;
        }

        /// <summary>
        /// True when the types and subtypes are equal (ignoring case) or either one is a wildcard.
        /// </summary>
        public bool Matches(RestContentType other)
        {
            return PartMatches(Type, other.Type) && PartMatches(SubType, other.SubType);
        }

        /// <summary>
        /// Header form, e.g. "application/xml; charset=utf-8; q=0.5"; q is left out when it is 1.
        /// </summary>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append(Type ?? "*").Append('/').Append(SubType ?? "*");
            if (mCharSet != null)
            {
                sb.Append("; charset=").Append(mCharSet);
            }
            if (Q != 1f)
            {
                sb.Append("; q=").Append(Q.ToString(CultureInfo.InvariantCulture));
            }
            return sb.ToString();
        }

        private static string WildcardToNull(string part)
        {
            if (part == null)
            {
                return null;
            }
            part = part.Trim();
            return (part.Length == 0 || part == "*") ? null : part;
        }

        private static bool PartMatches(string a, string b)
        {
            return a == null || b == null || a.Equals(b, StringComparison.OrdinalIgnoreCase);
        }
    }
}
