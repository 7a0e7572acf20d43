using EnvDTE;
using EnvDTE80;

namespace Weltetra.TaldeRa.Tagging.Core.VisualStudio
{
    public partial class DocumentAstRcsFactory
    {
        /// <summary>
        /// Subscribes to document closing once, however many documents are opened. The event
        /// objects are kept in fields, because the IDE stops raising events through an event
        /// object that has been garbage collected.
        /// </summary>
        private void EnsureHookedToDocumentClose(DTE2 dte)
        {
            if (!mIsHookedToDocumentClose)
            {
                mEvents = (Events2)dte.Events;
                mDocumentEvents = mEvents.DocumentEvents;
                mDocumentEvents.DocumentClosing += mDocumentEvents_DocumentClosing;
                mIsHookedToDocumentClose = true;
            }
        }

        private void UnhookFromDocumentClose(DTE2 dte)
        {
            if (mIsHookedToDocumentClose)
            {
                mDocumentEvents.DocumentClosing -= mDocumentEvents_DocumentClosing;
                mDocumentEvents = null;
                mEvents = null;
                mIsHookedToDocumentClose = false;
            }
        }
    }
}
