using System.Configuration;

namespace Weltetra.WSFramework.Components.RbacSecurity
{
    /// <summary>
    /// Settings of the RBAC store, read from the application's config file
    /// (applicationSettings section named after this class).
    /// </summary>
    internal sealed class RbacAzStoreSettings : ApplicationSettingsBase
    {
        private static RbacAzStoreSettings defaultInstance = (RbacAzStoreSettings)Synchronized(new RbacAzStoreSettings());

        public static RbacAzStoreSettings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// Path of the XML store file; a relative path is taken from the application base directory.
        /// </summary>
        [ApplicationScopedSetting]
        [DefaultSettingValue("AzStore.xml")]
        public string AzStore
        {
            get { return (string)this["AzStore"]; }
        }
    }
}
