using System.Collections.Concurrent;
using System;
using Weltetra.TaldeRa.Core.VisualStudioExtensions;

namespace Weltetra.TaldeRa.Tagging.Core.VisualStudio
{
    /// <summary>
    /// Methods and properties in this class should be used for visual studio logging.
    /// </summary>
    public partial class TagLogger : VisualStudioLogger
    {
        #region Fields

        /// <summary>
        /// Holds log actions requested before a logger exists. It is set to null once they have
        /// been run.
        /// </summary>
        private static ConcurrentQueue<Action<TagLogger>> mActions = new ConcurrentQueue<Action<TagLogger>>();
        private static readonly object mLock = new object();
        private const string mExtensionName = "Tagging";

        #endregion

        #region Properties

        public static TagLogger Instance { get; private set; }

        #endregion

        #region Methods

        /// <summary>
        /// Creates the single logger on the first call only, then replays the queued actions. Later
        /// calls ignore their argument apart from the null check.
        /// </summary>
        public static TagLogger Ensure(EnvDTE80.DTE2 dte)
        {
            if (dte == null) { throw new ArgumentNullException("dte"); }
            lock (mLock)
            {
                if (Instance == null)
                {
                    Instance = new TagLogger(dte);
                    ExecuteActions();
                }
            }
            return Instance;
        }

        public void DisplayAndWriteError(string message, Exception exception)
        {
            base.DisplayAndWriteError(message, exception, mExtensionName);
        }

        public static void Execute(Action<TagLogger> action)
        {
            if (Instance != null)
            {
                // Once the instance exists, actions run immediately on the caller's thread.
                action(Instance);
            }
            else
            {
                // The instance is checked again under the lock that Ensure holds while it sets the
                // instance and clears the queue, so the queue still exists when it is used here.
                lock (mLock)
                {
                    if (Instance == null)
                    {
                        mActions.Enqueue(action);
                        return;
                    }
                }
                action(Instance);
            }
        }

        private static void ExecuteActions()
        {
            Action<TagLogger> action;
            while (mActions.TryDequeue(out action))
            {
                action(Instance);
            }
            // Dropping the queue marks that replay has happened; any action must now take the
            // immediate path.
            mActions = null;
        }

        #endregion
    }
}
