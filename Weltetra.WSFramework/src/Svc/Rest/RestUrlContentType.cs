using System;
using System.Globalization;
using System.Linq;

namespace Weltetra.WSFramework.Svc.Rest
{
    /// <summary>
    /// Represents parsed url extensions (e.g. XML_sk_SK).
    /// </summary>
    public class RestUrlContentType
    {
        private string mUriExtension;

        /// <summary>
        /// Type of formating (XML, HTML, JSON, XHTML)
        /// </summary>
        public string SubType { get; private set; }

        /// <summary>
        /// Culture information (e.g. sk)
        /// </summary>
        public CultureInfo Language { get; set; }

        /// <summary>
        /// Constructor that parses url extensions and generates the specified properties.
        /// </summary>
        /// <param name="uriExtension"></param>
        public RestUrlContentType(string uriExtension)
        {
            if (String.IsNullOrEmpty(uriExtension))
            {
                throw new ArgumentNullException("uriExtension");
            }
            // Trimmed and lower-cased with the current culture. Example: " XML_sk_SK " becomes
            // "xml_sk_sk", giving SubType "xml" and Language "sk".
            mUriExtension = uriExtension.Trim().ToLower();
            // split "XML_SK_SK"
            string subTypeStr;
            int idx = ExtractExtPart(mUriExtension, 0, out subTypeStr);
            SubType = subTypeStr;
            // Only the segment between the first and second underscore is read as the culture; any
            // further segment is ignored. "xml_" yields no culture, while "_sk" yields an empty
            // SubType.
            if (-1 < idx)
            {
                string cultureStr;
                idx = ExtractExtPart(mUriExtension, idx + 1, out cultureStr);
                if (!String.IsNullOrEmpty(cultureStr))
                {
                    // An unknown culture name makes GetCultureInfo throw CultureNotFoundException
                    // from the constructor.
                    Language = CultureInfo.GetCultureInfo(cultureStr);
                }
            }
        }

        /// <summary>
        /// Convert to string.
        /// </summary>
        /// <returns> Trimmed lower-case url extension (e.g. xml_sk_sk)</returns>
        public override string ToString()
        {
            return mUriExtension;
        }

        /// <summary>
        /// Convert url extensions (e.g. XML_sk_SK) to rest content type.
        /// </summary>
        /// <param name="type"> e.g. "application" or "text"</param>
        /// <returns></returns>
        public RestContentType ToRestContentType(string type)
        {
            if(string.IsNullOrEmpty(type))
            {
                throw new ArgumentNullException("type");
            }
            // Language is not carried into the content type.
            return new RestContentType(type, SubType, null, 1f);
        }

        /// <summary>
        /// Extract next string (e.g. "sk" and "XML" from "XML_sk")
        /// </summary>
        /// <param name="ext"> Full url extensions</param>
        /// <param name="startIndex"> Index from where to start check Extension String</param>
        /// <param name="part"> Next extension part struct (e.g. "XML_sk" -> "sk")</param>
        /// <returns> Index "_".</returns>
        private static int ExtractExtPart(string ext, int startIndex, out string part)
        {
            // Returns the underscore index or -1. Part is null only when startIndex is at or past
            // the end; otherwise it runs to the next underscore or to the end.
            int idx = ext.IndexOf('_', startIndex);
            if (-1 < idx)
            {
                part = ext.Substring(startIndex, idx - startIndex);
            }
            else if (startIndex >= ext.Length)
            {
                part = null;
            }
            else
            {
                part = ext.Substring(startIndex);
            }
            return idx;
        }
    }
}
