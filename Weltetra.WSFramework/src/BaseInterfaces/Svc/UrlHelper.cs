/*
 * Joins two URL parts with exactly one "/" between them, after trimming whitespace and the slashes
 * or backslashes where the parts meet.
 */
using System;
using System.ServiceModel;
using System.Web;
using System.Web.UI;
using Weltetra.WSFramework.BaseInterfaces.Svc.Wcf;


namespace Weltetra.WSFramework.BaseInterfaces.Svc
{
    public static class UrlHelper
    {
        public static string Combine(string url1, string url2)
        {
            // When either part is null or empty the other is returned trimmed; the url2.Trim()
            // call throws if both are null.
            if (string.IsNullOrEmpty(url1))
            {
                return url2.Trim();
            }
            if (string.IsNullOrEmpty(url2))
            {
                return url1.Trim();
            }
            string format = "{0}{2}{1}";
            string url1Trimmed = url1.Trim().TrimEnd('/', '\\');
            string url2Trimmed = url2.Trim().TrimStart('/', '\\');
            return string.Format(format,
                url1Trimmed,
                url2Trimmed,
                url2[0] == '.' ? null : "/");
        }
    }
}
