using System;
using System.Threading;
using Weltetra.TaldeRa.UserActivity.App.Interfaces;

namespace Weltetra.TaldeRa.UserActivity.VsExtension
{
    public partial class TextViewMonitor
    {
        /// <summary>
        /// Runs on the UI thread: takes the solution, project, document and version-control context
        /// of the selection here, where the IDE may be asked, and restarts the timer, so a selection
        /// is reported once it has stayed unchanged for mSelectingFinishedInterval milliseconds.
        /// </summary>
        private void Selection_SelectionChanged(object sender, EventArgs e)
        {
            // The timer callback writes its errors through the tracer, which needs this thread's
            // dispatcher.
            VisualStudioTracer.EnsureInitialized(mDte);

            mSolutionNameOnSelection = VisualStudioHelper.GetCurrentSolutionName(mDte);
            mProjectNameOnSelection = VisualStudioHelper.GetCurrentProjectName(mDte);
            mDocumentFileNameOnSelection = mDte.ActiveDocument != null ? mDte.ActiveDocument.FullName : null;
            mTfsProxyOnSelection = TfsServerProxy.CreateForCurrentContext(mDte);

            mTimer.Change(mSelectingFinishedInterval, Timeout.Infinite);
        }
    }
}
