/*
 * String helpers for TFS server paths and collection URIs; neither one contacts a server.
 */
using System.Text.RegularExpressions;

using Weltetra.TaldeRa.Core;

namespace Weltetra.TaldeRa.UserActivity.App.Interfaces
{
    using System;

    public static  class TfsPathHelper
    {
        /// <summary>
        /// Captures the segment after "$/" up to the next slash. The pattern is not anchored, so it
        /// matches the first "$/" found anywhere in the string.
        /// </summary>
        private static Regex RootProjectRegex = new Regex(@"\$/(?<Project>[^/]*)");

        public static string GetProjectPathFromPath(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                throw new ArgumentNullException("path");
            }

            path = PathHelper.BasicNormalizeUrl(path, preserveTrailingSlash: true);
            
            var projectMatch = RootProjectRegex.Match(path);

            if (projectMatch == null || !projectMatch.Success)
            {
                throw new ArgumentException(string.Format("Invalid path '{0}' syntax - unable to parse root project", path));
            }

            // Example: "$/Proj/src/a.cs" yields "$/Proj". The bare "$/" matches with an empty
            // group and comes back as "$/".
            return "$/" + projectMatch.Groups["Project"].Value;
        }

        public static string EnsureTfsUriWithoutDefaultCollection(string tfsUri)
        {
            // The suffix is compared case-insensitively, and only the collection name is cut, so a
            // URI ending "/tfs/DefaultCollection" comes back ending "/tfs/" with its slash kept.
            if (tfsUri.EndsWith("defaultCollection", StringComparison.OrdinalIgnoreCase))
            {
                return tfsUri.Substring(0, tfsUri.Length - "defaultCollection".Length);
            }

            return tfsUri;
        }
    }
}
