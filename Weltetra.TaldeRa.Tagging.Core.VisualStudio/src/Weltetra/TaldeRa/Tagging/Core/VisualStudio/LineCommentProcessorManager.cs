/*
 * Keeps one process-wide line comment processor manager built by the tag profile service and
 * raises LineCommentProcessorManagerChanged when the reference changes. Construction starts an
 * asynchronous initial load tied to mInitCancellationToken. Any later
 * UpdateLineCommentProcessorManagerAsync call with another token cancels that load, so a slow
 * startup result cannot overwrite a newer one. Without tag profile settings the manager is set to
 * null.
 */
using System;
using System.Threading.Tasks;
using Weltetra.TaldeRa.Core;

namespace Weltetra.TaldeRa.Tagging.Core.VisualStudio
{
    public class LineCommentProcessorVsManager
    {
        public event Action LineCommentProcessorManagerChanged;

        public static LineCommentProcessorVsManager Instance
        {
            get { return mInstance.Value; }
        }

        public ILineCommentProcessorManager LineCommentProcessorManager
        {
            get { return mLineCommentProcessorManager; }
            private set
            {
                // Reference comparison, so assigning the same manager again, or null when it is
                // already null, raises nothing.
                if (value != mLineCommentProcessorManager)
                {
                    mLineCommentProcessorManager = value;
                    EventHelper.RaiseEvent(LineCommentProcessorManagerChanged);
                }
            }
        }

        /// <summary>
        /// InitAsync is async void and not awaited: the constructor returns at once and load errors
        /// are only logged.
        /// </summary>
        private LineCommentProcessorVsManager()
        {
            InitAsync();
        }

        /// <summary>
        /// With a cancelled token the method returns both before and after the service call, and a
        /// failure after cancellation is swallowed. A superseded call therefore never changes the
        /// manager or throws. Other failures are rethrown, wrapped in a new exception.
        /// </summary>
        public async Task UpdateLineCommentProcessorManagerAsync(SimpleCancellationToken cancellationToken = null)
        {
            // Only the initialization call passes mInitCancellationToken itself, so every other
            // call, including one with a null token, marks the initial load cancelled.
            if (cancellationToken != mInitCancellationToken)
            {
                mInitCancellationToken.Cancel();
            }

            if (cancellationToken != null && cancellationToken.IsCancelled)
            {
                return;
            }

            if (WcfClientManager.Instance.TagProfileServiceSettings != null)
            {
                ILineCommentProcessorManager createdManager = null;
                try
                {
                    createdManager = await WcfClientManager.Instance.CreateTagProfileServiceClient().CreateLineCommentProcessorManagerAsync();
                }
                catch (Exception ex)
                {
                    // On a failure after cancellation createdManager stays null, but the check
                    // below returns before it could be assigned.
                    if (cancellationToken == null
                        || !cancellationToken.IsCancelled)
                    {
                        throw new Exception("Error occured during creating line comment processor manager",
                            ex);
                    }
                }

                if (cancellationToken != null
                    && cancellationToken.IsCancelled)
                {
                    return;
                }

                LineCommentProcessorManager = createdManager;
            }
            else
            {
                LineCommentProcessorManager = null;
            }
        }

        /// <summary>
        /// Exceptions from the update are caught and logged here, since nothing awaits this method.
        /// </summary>
        private async void InitAsync()
        {
            TagLogger.Execute(logger =>
                {
                    logger.WriteLine("Line comment processors initialization based on comment formats started");
                });

            if (WcfClientManager.Instance.TagProfileServiceSettings != null)
            {
                TagLogger.Execute(logger =>
                    {
                        logger.WriteLine("Loading line comment processors.");
                    });

                try
                {
                    await UpdateLineCommentProcessorManagerAsync(mInitCancellationToken);
                }
                catch (Exception e)
                {
                    TagLogger.Execute(logger =>
                        {
                            logger.DisplayAndWriteError("There was an error while loading line comment processors.", e);
                        });
                }
            }
            else
            {
                TagLogger.Execute(logger =>
                    {
                        logger.WriteLine("The tag profile connection is not configured - loading no line comment processors");
                    });
            }

            TagLogger.Execute(logger =>
                {
                    logger.WriteLine("Line comment processors initialization finished");
                });
        }

        // Thread-safe lazy singleton (http://msdn.microsoft.com/en-us/library/ff650849.aspx?msk=true).
        private static readonly Lazy<LineCommentProcessorVsManager> mInstance
            = new Lazy<LineCommentProcessorVsManager>(() => new LineCommentProcessorVsManager());

        /// <summary>
        /// Instance field initializers run before the constructor body, so this token already
        /// exists when InitAsync passes it to the update.
        /// </summary>
        private SimpleCancellationToken mInitCancellationToken = new SimpleCancellationToken();
        private ILineCommentProcessorManager mLineCommentProcessorManager;
    }

    /// <summary>
    /// A one-way flag: once Cancel is called, IsCancelled stays true. It carries no callbacks, so
    /// cancellation takes effect only where code checks the flag.
    /// </summary>
    public class SimpleCancellationToken
    {
        public bool IsCancelled { get; private set; }

        public void Cancel()
        {
            IsCancelled = true;
        }
    }
}
