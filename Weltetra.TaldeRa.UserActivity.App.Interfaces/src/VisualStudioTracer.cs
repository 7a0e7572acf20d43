/*
 * Writes diagnostic text to an IDE Output window pane named "User Activity", creating the pane on
 * first use. EnsureInitialized must run before any write, because it stores the IDE object and the
 * dispatcher that every write goes through. Each write is marshalled with a blocking Invoke, so
 * background threads can log, but they wait for that dispatcher's thread. All state is static and
 * shared. A later EnsureInitialized replaces the IDE object and the dispatcher, while the cached
 * pane is kept.
 */
using System;
using System.Windows.Threading;

using EnvDTE80;

using EnvDTE;

namespace Weltetra.TaldeRa.UserActivity.App.Interfaces
{
    public static class VisualStudioTracer
    {
        private static DTE2 mDte;

        /// <summary>
        /// Looked up or created on the first write and then reused for the life of the process.
        /// </summary>
        private static OutputWindowPane mOutputWindowPane;

        private static readonly string mOutputWindowPaneName = "User Activity";

        private static Dispatcher mDispatcher;

        /// <summary>
        /// Dispatcher.CurrentDispatcher belongs to the calling thread, so the thread that calls
        /// this becomes the one on which all output runs.
        /// </summary>
        public static void EnsureInitialized(DTE2 dte)
        {
            mDte = dte;
            mDispatcher = Dispatcher.CurrentDispatcher;
        }

        public static void DisplayAndWriteError(Exception exception)
        {
            WriteError("Unhandled exception", exception);
        }

        public static void WriteError(string message, Exception exception)
        {
            // Exception.ToString includes the type, the message, any inner exceptions and the
            // stack trace.
            WriteThreadSafe(string.Format("ERROR: {0}\nException:\n{1}\n\n", message, exception.ToString()));
        }

        public static void WriteError(string message)
        {
            WriteThreadSafe(string.Format("ERROR: {0}\n\n", message));
        }

        /// <summary>
        /// Skips the first stack-trace lines (the Environment.StackTrace frames and this method) to
        /// find the caller's frame. It then drops the trailing '\r' and any " in file:line" part.
        /// Without source info there is no " in " part, so the frame is kept as it is.
        /// </summary>
        public static void DebugTrace(params object[] messages)
        {
            var s = Environment.StackTrace;
            var newLineChar = '\n';
            int idx = s.IndexOf(newLineChar);
            idx = s.IndexOf(newLineChar, idx + 1);
            idx = s.IndexOf(newLineChar, idx + 1);
            var caller = s.Remove(0, idx + 1);
            caller = caller.Remove(caller.IndexOf(newLineChar) - 1);
            int inIdx = caller.IndexOf(" in ");
            if (inIdx >= 0)
            {
                caller = caller.Remove(inIdx);
            }

            // The caller goes first, so the output reads "caller | first message | second
            // message".
            var allMessages = new object[messages.Length + 1];
            allMessages[0] = caller;
            messages.CopyTo(allMessages, 1);

            DebugWrite(allMessages);
        }

        public static void DebugWrite(params object[] messages)
        {
            string strMessages = string.Empty;
            if (messages.Length > 0)
            {
                // A null entry prints as "<NULL>": DebugWrite("a", null, 3) writes "a | <NULL> |
                // 3". With no arguments, only the newline is written.
                strMessages = messages[0] != null ? messages[0].ToString() : "<NULL>";
                for (int i = 1; i < messages.Length; i++)
                {
                    strMessages += messages[i] != null ? " | " + messages[i].ToString() : " | <NULL>";
                }
            }
            WriteThreadSafe(strMessages + "\n");
        }

        private static void WriteThreadSafe(string message)
        {
            // Invoke is synchronous: the caller blocks until the dispatcher's thread has written
            // the text.
            mDispatcher.Invoke(
                () =>
                {
                    GetOutputWindowPane().OutputString(message);
                });
        }

        private static OutputWindowPane GetOutputWindowPane()
        {
            if (mOutputWindowPane == null)
            {
                var ow = mDte.ToolWindows.OutputWindow;
                // An existing pane with the same name is reused, so a reinitialized tracer does
                // not add a second "User Activity" pane.
                foreach (OutputWindowPane owp in ow.OutputWindowPanes)
                {
                    if (owp.Name == mOutputWindowPaneName)
                    {
                        mOutputWindowPane = owp;
                        break;
                    }
                }
                if (mOutputWindowPane == null)
                {
                    mOutputWindowPane = ow.OutputWindowPanes.Add(mOutputWindowPaneName);
                }
            }

            return mOutputWindowPane;
        }
    
    }
}
