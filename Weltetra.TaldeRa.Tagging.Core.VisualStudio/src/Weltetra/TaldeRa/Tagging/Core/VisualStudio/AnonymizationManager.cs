/*
 * Keeps one lazily created, process-wide instance that stores the anonymization server address in
 * the user settings and builds a wrapped entity connection from it. The setter saves the settings
 * right away. TryCreateAnonymizationConnection returns null instead of a connection when the
 * stored address is null, empty or whitespace.
 */
using System;
using System.Data.EntityClient;
using Weltetra.TaldeRa.Core.Anonymization;
using Weltetra.TaldeRa.Core.Itm;

namespace Weltetra.TaldeRa.Tagging.Core.VisualStudio
{
    public class AnonymizationManager
    {
        public static AnonymizationManager Instance
        {
            get { return mInstance.Value; }
        }

        /// <summary>
        /// Private, so the only instance is the one created lazily through mInstance.
        /// </summary>
        private AnonymizationManager()
            : base()
        {
        }

        public string AnonymizationServerUri
        {
            get { return Core.VisualStudio.Properties.Settings.Default.AnonymizationServerUri; }
            set
            {
                Core.VisualStudio.Properties.Settings.Default.AnonymizationServerUri = value;
                // Saving right after the assignment persists the new address to the user settings
                // store rather than keeping it only in memory.
                Core.VisualStudio.Properties.Settings.Default.Save();
            }
        }

        public EntityConnectionWrapper TryCreateAnonymizationConnection()
        {
            if (!string.IsNullOrWhiteSpace(AnonymizationServerUri))
            {
                return new EntityConnectionWrapper(AnonymizationConnectionBuilder.BuildConnection(AnonymizationServerUri));
            }
            return null;
        }

        // Thread-safe lazy singleton (http://msdn.microsoft.com/en-us/library/ff650849.aspx?msk=true).
        private static readonly Lazy<AnonymizationManager> mInstance
            = new Lazy<AnonymizationManager>(() => new AnonymizationManager());
    }
}
