using System;
using Weltetra.TaldeRa.AstRcs.Svc.Proxy;
using Weltetra.TaldeRa.Core.Itm;
using Weltetra.TaldeRa.Core.Svc;
using Weltetra.TaldeRa.Tagging.Admin.Proxy;
using Weltetra.TaldeRa.Tagging.Core.VisualStudio.Properties;

namespace Weltetra.TaldeRa.Tagging.Core.VisualStudio
{
    /// <summary>
    /// Provides access to WCF clients and their configuration.
    /// </summary>
    public class WcfClientManager
    {
        #region Fields

        /// <summary>
        /// A single shared instance; all state lives in the application settings.
        /// </summary>
        private static readonly Lazy<WcfClientManager> mInstance = new Lazy<WcfClientManager>(() => new WcfClientManager());

        #endregion

        #region Properties

        public static WcfClientManager Instance
        {
            get { return mInstance.Value; }
        }

        /// <summary>
        /// Gets or sets <see cref="AstRcsWcfSvcClient"/> service settings.
        /// </summary>
        public WcfClientSettings AstRcsServiceSettings
        {
            get { return Settings.Default.AstRcsServiceSettings; }
            // The setter changes settings only in memory. Save must be called to persist the
            // change.
            set { Settings.Default.AstRcsServiceSettings = value; }
        }

        /// <summary>
        /// Gets or sets <see cref="TagProxy"/> service settings.
        /// </summary>
        public WcfClientSettings TagServiceSettings
        {
            get { return Settings.Default.TagServiceSettings; }
            set { Settings.Default.TagServiceSettings = value; }
        }

        /// <summary>
        ///  Gets or sets tag profile service settings.
        /// </summary>
        public WcfClientSettings TagProfileServiceSettings
        {
            get { return Settings.Default.TagProfileServiceSettings; }
            set { Settings.Default.TagProfileServiceSettings = value; }
        }

        #endregion

        #region Constructor

        private WcfClientManager()
        {
        }

        #endregion

        #region Methods

        public AstRcsWcfSvcClient CreateAstRcsServiceClient()
        {
            // Each call builds a new client from the current settings, so settings changes take
            // effect on the next creation.
            return new AstRcsWcfSvcClient(AstRcsServiceSettings);
        }

        public TagProxy CreateTagServiceClient()
        {
            return new TagProxy(TagServiceSettings);
        }

        public TagProfileSvcClient CreateTagProfileServiceClient()
        {
            return new TagProfileSvcClient(TagProfileServiceSettings);
        }

        /// <summary>
        /// Persists settings of the class manager.
        /// </summary>
        public void Save()
        {
            // Persists every application setting, not only the WCF ones.
            Settings.Default.Save();
        }

        #endregion
    }
}
