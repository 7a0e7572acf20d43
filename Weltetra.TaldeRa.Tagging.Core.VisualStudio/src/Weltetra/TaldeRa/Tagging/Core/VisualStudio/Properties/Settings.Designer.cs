namespace Weltetra.TaldeRa.Tagging.Core.VisualStudio.Properties
{
    [global::System.Runtime.CompilerServices.CompilerGenerated()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "11.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.SettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        /// <summary>
        /// Gets or sets the last profile selected.
        /// </summary>
        /// <value>
        /// The name of the last profile selected.
        /// </value>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ActiveTagProfile
        {
            get
            {
                return ((string)(this["ActiveTagProfile"]));
            }
            set
            {
                this["ActiveTagProfile"] = value;
            }
        }
        /// <summary>
        /// Gets or sets the custom user name.
        /// </summary>
        /// <value>
        /// The custom user name used in VS Client application.
        /// </value>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string CustomUserName
        {
            get
            {
                return ((string)(this["CustomUserName"]));
            }
            set
            {
                this["CustomUserName"] = value;
            }
        }
        /// <summary>
        /// Gets or sets whether the custom user name should be used.
        /// </summary>
        /// <value>
        /// <c>true</c> if the custom user name value is used; otherwise, <c>false</c>.
        /// </value>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool IsCustomUserNameUsed
        {
            get
            {
                return ((bool)(this["IsCustomUserNameUsed"]));
            }
            set
            {
                this["IsCustomUserNameUsed"] = value;
            }
        }

        /// <summary>
        /// Gets or sets the ASTRCS service settings.
        /// </summary>
        /// <value>
        /// The ASTRCS service settings.
        /// </value>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::Weltetra.TaldeRa.Core.Svc.WcfClientSettings AstRcsServiceSettings
        {
            get
            {
                return ((global::Weltetra.TaldeRa.Core.Svc.WcfClientSettings)(this["AstRcsServiceSettings"]));
            }
            set
            {
                this["AstRcsServiceSettings"] = value;
            }
        }
        /// <summary>
        /// Gets or sets the Tagging Core service settings.
        /// </summary>
        /// <value>
        /// The Tagging Core service settings.
        /// </value>

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::Weltetra.TaldeRa.Core.Svc.WcfClientSettings TagServiceSettings
        {
            get
            {
                return ((global::Weltetra.TaldeRa.Core.Svc.WcfClientSettings)(this["TagServiceSettings"]));
            }
            set
            {
                this["TagServiceSettings"] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::Weltetra.TaldeRa.Core.Svc.WcfClientSettings TagProfileServiceSettings
        {
            get
            {
                return ((global::Weltetra.TaldeRa.Core.Svc.WcfClientSettings)(this["TagProfileServiceSettings"]));
            }
            set
            {
                this["TagProfileServiceSettings"] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("anonymization-db.example")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public string AnonymizationServerUri {
            get {
                return ((string)(this["AnonymizationServerUri"]));
            }
            set {
                this["AnonymizationServerUri"] = value;
            }
        }
    }
}
