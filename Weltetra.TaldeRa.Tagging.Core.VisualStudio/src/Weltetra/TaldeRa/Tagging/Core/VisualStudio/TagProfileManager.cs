using System;
using System.Threading.Tasks;
using Weltetra.TaldeRa.Core;
using Weltetra.TaldeRa.Tagging.Admin.Interfaces;
using Weltetra.TaldeRa.Tagging.Admin.Proxy;
using Weltetra.TaldeRa.Tagging.Core.VisualStudio.Properties;

namespace Weltetra.TaldeRa.Tagging.Core.VisualStudio
{
    /// <summary>
    /// Provides tag profile-related services.
    /// </summary>
    public class TagProfileManager
    {
        #region Events

        /// <summary>
        /// Occurs after the active tag profile changes.
        /// </summary>
        public event Action ActiveTagProfileChanged;

        #endregion

        #region Fields

        /// <summary>
        /// Lazy construction starts the profile initialization the first time the instance is read.
        /// </summary>
        private static readonly Lazy<TagProfileManager> mInstance = new Lazy<TagProfileManager>(() => new TagProfileManager());
        private TagProfileConverter mTagProfileConverter = new TagProfileConverter();
        private TagProfile mActiveTagProfile;
        /// <summary>
        /// A token owned by the initial load. Any other activation cancels it, so a slow startup
        /// load cannot overwrite a profile the user chose afterwards.
        /// </summary>
        private SimpleCancellationToken mInitActivateProfileCancellationToken = new SimpleCancellationToken();

        #endregion

        #region Properties

        public static TagProfileManager Instance
        {
            get { return mInstance.Value; }
        }

        /// <summary>
        /// Gets currently active <see cref="TagProfile"/>, or <c>null</c> if tag mode is disabled.
        /// </summary>
        public TagProfile ActiveTagProfile
        {
            get { return mActiveTagProfile; }
            private set
            {
                // The event is raised only on an actual reference change, so reassigning the same
                // profile is silent.
                if (value != mActiveTagProfile)
                {
                    mActiveTagProfile = value;
                    ActiveTagProfileChanged.RaiseEvent();
                }
            }
        }

        /// <summary>
        /// If not <c>null</c>, the exception contains information about an error occurred during attempted initialization of the last active profile.
        /// </summary>
        public Exception InitException { get; private set; }

        #endregion

        #region Constructor

        private TagProfileManager()
        {
            // Fire-and-forget: the constructor returns before the profile is loaded, and errors
            // are recorded in the exception property instead of being thrown.
            InitAsync();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Loads tag profile identified by <paramref name="profileId"/> from the tag profile service.
        /// If the class user is able to acquire a profile, it becomes the active tag profile.
        /// </summary>
        /// <param name="profileId">An ID of a <see cref="TagProfile">tag profile</see> to activate.</param>
        /// <param name="cancellationToken"> By using <paramref name="cancellationToken"/> class user can prematurely cancel the tag profile activation
        /// after it has been initiated or can ensure that you activate a specific profile after initialization.
        /// Sample for premature cancellation working on the presumption that the method execution is asynchronous: if an initial profile
        /// activation is in progress, but you need to immediately change the profile, call the method twice and the order of 
        /// cancellation assignment and method invokations doesn't matter:
        /// TagProfileManager tagProfileManager = TagProfileManager.Instance;
        /// SimpleCancellationToken cancellationToken = new SimpleCancellationToken();
        /// tagProfileManager.ActivateProfileAsync("Profile A", cancellationToken);
        /// await tagProfileManager.ActivateProfileAsync("Profile B");
        /// Sample for initialization enforcement: a profile is activated after initialization even though a pharse of another profile activation 
        /// was in progress, because cancellation requsted is assigned before phase calling:
        /// TagProfileManager tagProfileManager = TagProfileManager.Instance;
        /// SimpleCancellationToken cancellationToken = new SimpleCancellationToken();
        /// cancellationToken.IsCancelled = true;
        /// tagProfileManager.ActivateProfileAsync("Profile A");
        /// tagProfileManager.ActivateProfileAsync("Profile B", cancellationToken);
        /// </param>
        /// <exception cref="TagProfileLoadException">When
        /// - condition 1) Error occures during loading of tag profile with <paramref name="profileId"/>. 
        ///   Default value of <paramref name="profileId"/> is null - no condition 1) in this case
        /// - condition 2) AND the cancellation requirement does not apply. Default value of <paramref name="cancellationToken"/> is not cancelled
        /// </exception>
        public async Task ActivateProfileAsync(string profileId, SimpleCancellationToken cancellationToken = null)
        {
            // Every call except the initial load itself cancels the initial load, including a call
            // that is about to return because its own token is cancelled.
            if (cancellationToken != mInitActivateProfileCancellationToken)
            {
                mInitActivateProfileCancellationToken.Cancel();
            }
            if (cancellationToken != null && cancellationToken.IsCancelled)
            {
                return;
            }
            if (!string.IsNullOrWhiteSpace(profileId))
            {
                GetTagProfileResponse response = null;
                try
                {
                    TagProfileSvcClient client = WcfClientManager.Instance.CreateTagProfileServiceClient();
                    GetTagProfileRequest request = new GetTagProfileRequest {profileId = profileId};
                    response = await client.GetTagProfileAsync(request);
                }
                catch (Exception ex)
                {
                    // A failure after cancellation is swallowed. The response stays null, and the
                    // cancellation check below returns before it is used.
                    if (cancellationToken == null || !cancellationToken.IsCancelled)
                    {
                        throw new TagProfileLoadException(string.Format("Error occured during loading of tag profile with id='{0}'", profileId), ex);
                    }
                }
                if (cancellationToken != null && cancellationToken.IsCancelled)
                {
                    return;
                }   
                // Reached only when the call succeeded, so the response is set.
                ActiveTagProfile = mTagProfileConverter.Convert(response.Profile);
            }
            else
            {
                // An empty or whitespace ID switches tag mode off.
                ActiveTagProfile = null;
            }

            // Settings are saved only by a call that was not cancelled, so a superseded load never
            // records its ID as the last active profile.
            if (cancellationToken == null || !cancellationToken.IsCancelled)
            {
                if (profileId != Settings.Default.ActiveTagProfile)
                {
                    Settings.Default.ActiveTagProfile = profileId;
                    Settings.Default.Save();
                }
            }
        }

        /// <summary>
        /// Async void: exceptions must be caught here, because no caller can observe them. Logging
        /// goes through the queue, since the logger may not exist yet.
        /// </summary>
        private async void InitAsync()
        {
            TagLogger.Execute(x => x.WriteLine("Profile initialization started"));
            if (!string.IsNullOrEmpty(Settings.Default.ActiveTagProfile))
            {
                TagLogger.Execute(x=>x.WriteLine("Loading the last active profile with ID " + Settings.Default.ActiveTagProfile));
                try
                {
                    // Passing the initial token lets any later activation supersede this load.
                    await ActivateProfileAsync(Settings.Default.ActiveTagProfile, mInitActivateProfileCancellationToken);
                }
                catch (Exception ex)
                {
                    InitException = ex;
                    TagLogger.Execute(x => x.DisplayAndWriteError("There was an error while initializing the last active profile.", InitException));
                }
            }
            else
            {
                TagLogger.Execute(x => x.WriteLine("No last active profile - loading no profile"));
            }
            TagLogger.Execute(x => x.WriteLine("Profile initialization finished"));
        }

        #endregion
    }
}
