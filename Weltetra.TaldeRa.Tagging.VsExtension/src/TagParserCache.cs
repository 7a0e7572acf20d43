/*
 * A lazily created, process-wide singleton that hands out one TagParser for the active tag
 * profile. The parser is rebuilt only when TagProfileManager reports a different active profile.
 */
using Weltetra.TaldeRa.Tagging.Core;
using Weltetra.TaldeRa.Tagging.Core.VisualStudio;
using System;

namespace Weltetra.TaldeRa.Tagging.VsExtension
{
    /// <summary>
    /// Cache for the TagParser of the active tag profile.
    /// </summary>
    public class TagParserCache
    {
        #region static singleton

        private static readonly Lazy<TagParserCache> mInstance = new Lazy<TagParserCache>(() => new TagParserCache());
        public static TagParserCache Instance { get { return mInstance.Value; } }

        #endregion

        private TagParserCache() { }

        private TagParser mActiveProfileTagParser;
        public TagParser ActiveProfileTagParser
        {
            get
            {
                // When the active profile differs from the one the cached parser was built for,
                // the profile is recorded and a new parser is built, or null is cached if no
                // profile is active.
                if (mActiveProfileTagParserProfile != TagProfileManager.Instance.ActiveTagProfile)
                {
                    mActiveProfileTagParserProfile = TagProfileManager.Instance.ActiveTagProfile;
                    mActiveProfileTagParser = mActiveProfileTagParserProfile != null ? new TagParser(mActiveProfileTagParserProfile) : null;
                }
                return mActiveProfileTagParser;
            }
        }

        /// <summary>
        /// The profile the cached parser belongs to. Both fields start null, so while no profile is
        /// active the getter returns null without building anything.
        /// </summary>
        private TagProfile mActiveProfileTagParserProfile;
    }
}
