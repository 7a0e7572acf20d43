using System;
using System.IO;

namespace Weltetra.TaldeRa.Core
{
    /// <summary>
    /// File-path and URL helpers.
    /// </summary>
    public static class PathHelper
    {
        /// <summary>
        /// Returns the extension without its leading dot, e.g. "Dir\A.csproj" gives "csproj"; a
        /// path without an extension gives an empty string, a null path gives null.
        /// </summary>
        public static string GetExtensionWithoutDot(string path)
        {
            string extension = Path.GetExtension(path);
            return string.IsNullOrEmpty(extension) ? extension : extension.Substring(1);
        }

        /// <summary>
        /// Trims whitespace and turns backslashes into slashes, so " $\Proj\src " becomes
        /// "$/Proj/src". Trailing slashes are removed unless preserveTrailingSlash is set.
        /// </summary>
        public static string BasicNormalizeUrl(string path, bool preserveTrailingSlash)
        {
            if (path == null)
                throw new ArgumentNullException("path");

            string result = path.Trim().Replace('\\', '/');
            return preserveTrailingSlash ? result : result.TrimEnd('/');
        }

        /// <summary>
        /// Joins both parts with exactly one slash, e.g. "http://host/base/" and "/Svc.svc" give
        /// "http://host/base/Svc.svc". A trailing slash of relativeUrl is kept.
        /// </summary>
        public static string CombineUrl(string baseUrl, string relativeUrl)
        {
            if (baseUrl == null)
                throw new ArgumentNullException("baseUrl");
            if (relativeUrl == null)
                throw new ArgumentNullException("relativeUrl");

            return BasicNormalizeUrl(baseUrl, false) + "/" + BasicNormalizeUrl(relativeUrl, true).TrimStart('/');
        }

        /// <summary>
        /// Gives the full local path: separators unified, "." and ".." resolved. With
        /// removeUncPrefix the long-path prefix is dropped first: "\\?\C:\a.cs" gives "C:\a.cs",
        /// "\\?\UNC\server\share\a.cs" gives "\\server\share\a.cs".
        /// </summary>
        public static string AdvancedNormalize(string path, bool removeUncPrefix)
        {
            if (path == null)
                throw new ArgumentNullException("path");

            string result = path.Trim();
            if (removeUncPrefix && result.StartsWith(@"\\?\", StringComparison.Ordinal))
            {
                result = result.StartsWith(@"\\?\UNC\", StringComparison.OrdinalIgnoreCase)
                    ? @"\\" + result.Substring(8)
                    : result.Substring(4);
            }
            return Path.GetFullPath(result.Replace(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar));
        }
    }
}
