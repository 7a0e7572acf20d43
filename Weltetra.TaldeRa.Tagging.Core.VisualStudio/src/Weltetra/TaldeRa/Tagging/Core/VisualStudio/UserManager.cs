/*
 * Holds the user name stamped into tag ID strings, which is either a custom name or the Windows
 * domain and account name. Both settings are read from the saved settings once, when the lazily
 * created single instance is built. Each property setter writes its new value back and saves the
 * settings immediately.
 */
using System;
using System.Security.Principal;
using Weltetra.TaldeRa.Tagging.Core.VisualStudio.Properties;

namespace Weltetra.TaldeRa.Tagging.Core.VisualStudio
{
    public class UserManager
    {
        #region Fields

        private static readonly Lazy<UserManager> mInstance = new Lazy<UserManager>(() => new UserManager());
        private string mCustomUserName;
        private bool mIsCustomUserNameUsed;

        #endregion

        #region Properties

        public static UserManager Instance
        {
            get { return mInstance.Value; }
        }

        public string UserName
        {
            get
            {
                // When no custom name is in use, the result has the form DOMAIN/user. A custom
                // name is returned as is, even if it is null or empty.
                return IsCustomUserNameUsed ? CustomUserName : string.Format("{0}/{1}", Environment.UserDomainName, Environment.UserName);
            }
        }

        public string CustomUserName
        {
            get { return mCustomUserName; }
            set
            {
                // Assigning an unchanged value skips the save, so repeated assignments do not
                // rewrite the settings.
                if (value != mCustomUserName)
                {
                    mCustomUserName = value;
                    Settings.Default.CustomUserName = mCustomUserName;
                    Settings.Default.Save();
                }
            }
        }

        public bool IsCustomUserNameUsed
        {
            get { return mIsCustomUserNameUsed; }
            set
            {
                if (value != mIsCustomUserNameUsed)
                {
                    mIsCustomUserNameUsed = value;
                    Settings.Default.IsCustomUserNameUsed = mIsCustomUserNameUsed;
                    Settings.Default.Save();
                }
            }
        }

        #endregion

        #region Constructor

        private UserManager()
        {
            mCustomUserName = Settings.Default.CustomUserName;
            mIsCustomUserNameUsed = Settings.Default.IsCustomUserNameUsed;
        }

        #endregion
    }
}
