/*
 * Tracks every editor document view opened for text content. When a view is created it gets a
 * TextViewMonitor, stored in a map keyed by the view. When the view closes, that monitor is
 * disposed and removed from the map. The DTE automation object is fetched once from the imported
 * service provider and shared by all monitors.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using EnvDTE80;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.Text.Editor;
using Microsoft.VisualStudio.Utilities;

namespace Weltetra.TaldeRa.UserActivity.VsExtension
{
    /// <summary>
    /// Exports the <see cref="IWpfTextViewCreationListener"/> that attaches a <see cref="TextViewMonitor"/>
    /// to each created document <see cref="IWpfTextView"/>
    /// </summary>
    [Export(typeof(IWpfTextViewCreationListener))]
    [ContentType("text")]
    [TextViewRole(PredefinedTextViewRoles.Document)]
    public class TextViewCreationListener : IWpfTextViewCreationListener
    {
        /// <summary>
        /// Holds one monitor per open view; Add throws if the same view is reported as created
        /// twice.
        /// </summary>
        private Dictionary<IWpfTextView, TextViewMonitor> mMonitorsByTextView = new Dictionary<IWpfTextView, TextViewMonitor>();
        private DTE2 mDte;

#pragma warning disable 649 // suppress compiler warning about "Field 'x' is never assigned to, and will always have its default value null"

        [Import]
        private SVsServiceProvider mServiceProvider;

#pragma warning restore 649

        public void TextViewCreated(IWpfTextView textView)
        {
            textView.Closed += textView_Closed;
            // The DTE object is fetched only on the first created view and reused for every later
            // one.
            mDte = mDte ?? (DTE2)mServiceProvider.GetService(typeof(EnvDTE.DTE));
            TextViewMonitor monitor = new TextViewMonitor(textView, mDte);
            mMonitorsByTextView.Add(textView, monitor);
        }

        void textView_Closed(object sender, EventArgs e)
        {
            IWpfTextView textView = (IWpfTextView)sender;
            textView.Closed -= textView_Closed;
            TextViewMonitor monitor;
            // The indexer throws KeyNotFoundException for a view that has no entry in the map.
            monitor = mMonitorsByTextView[textView];
            monitor.Dispose();
            mMonitorsByTextView.Remove(textView);
        }
    }
}
