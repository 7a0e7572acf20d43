/*
 * Writes text to a named output window pane and shows error message boxes. Every write and dialog
 * goes through a Dispatcher, so callers on any thread reach the UI thread. The pane is created on
 * first write and then reused. DebugTrace puts the caller's stack frame in front of its values
 * before passing them to DebugWrite.
 */
using System;
using System.Windows;
using System.Windows.Threading;
using EnvDTE;
using EnvDTE80;

namespace Weltetra.TaldeRa.Core.VisualStudioExtensions {
	public class VisualStudioLogger {
		private readonly DTE2 mDte;
		private readonly string mOutputWindowPaneName;
		private OutputWindowPane mOutputWindowPane;
		private readonly Dispatcher mDispatcher;

		/// <summary>
		/// Needs a running WPF Application, because Application.Current is read here.
		/// </summary>
		public VisualStudioLogger(DTE2 dte, string outputWindowPaneName)
			: this(dte, outputWindowPaneName, Application.Current.Dispatcher) {
		}

		public VisualStudioLogger(DTE2 dte, string outputWindowPaneName, Dispatcher dispatcher) {
			mDte = dte;
			mOutputWindowPaneName = outputWindowPaneName;
			mDispatcher = dispatcher;
		}

		public void DisplayAndWriteError(string message, Exception exception, string extensionName) {
			WriteError(message, exception);

			DisplayError(message, extensionName);
		}

		public void DisplayAndWriteError(string message, string extensionName) {
			WriteError(message);

			DisplayError(message, extensionName);
		}

		public void WriteError(string message, Exception exception) {
			WriteThreadSafe(string.Format("ERROR: {0}\nException:\n{1}\n\n", message, exception.ToString()));
		}

		public void WriteError(string message) {
			WriteThreadSafe(string.Format("ERROR: {0}\n\n", message));
		}

		public void WriteLine(string message) {
			WriteThreadSafe(message + "\n");
		}

		public void DisplayError(string message, string extensionName) {
			mDispatcher.Invoke(new Action(() => MessageBox.Show(Application.Current.MainWindow,
					string.Format("{0}\n\nSee the '{1}' output window for details.", message, mOutputWindowPaneName),
					"Error - " + extensionName, MessageBoxButton.OK, MessageBoxImage.Error))
			);
		}

		public void DebugTrace(params object[] messages) {
			// Skips the first three lines of the trace. Each read of Environment.StackTrace builds
			// a fresh trace.
			int index = Environment.StackTrace.IndexOf('\n');
			index = Environment.StackTrace.IndexOf('\n', index + 1);
			index = Environment.StackTrace.IndexOf('\n', index + 1);
			string stackTrace = Environment.StackTrace.Remove(0, index + 1);
			// Cuts one character before the first newline, which drops the carriage return of a
			// CRLF line end.
			stackTrace = stackTrace.Remove(stackTrace.IndexOf('\n') - 1);
			// Strips the " in file:line" part so only the method signature stays.
			int inIndex = stackTrace.IndexOf(" in ");
			if (inIndex >= 0) {
				stackTrace = stackTrace.Remove(inIndex);
			}

			object[] newMessages = new object[messages.Length + 1];
			newMessages[0] = stackTrace;
			messages.CopyTo(newMessages, 1);
			DebugWrite(newMessages);
		}

		public void DebugWrite(params object[] messages) {
			string message = string.Empty;
			if (messages.Length > 0) {
				// Null values print as <NULL>. For example, DebugWrite("a", null, 3) writes "a |
				// <NULL> | 3", and an empty call writes an empty line.
				message = messages[0] != null ? messages[0].ToString() : "<NULL>";
				for (int i = 1; i < messages.Length; i++) {
					message += messages[i] != null ? (" | " + messages[i].ToString()) : " | <NULL>";
				}
			}

			WriteThreadSafe(message + "\n");
		}

		private void WriteThreadSafe(string message) {
			// Invoke blocks until the UI thread has written the text.
			mDispatcher.Invoke(new Action(() => GetOutputWindowPane().OutputString(message)));
		}

		private OutputWindowPane GetOutputWindowPane() {
			// The pane is added only on the first write; each later write reuses the cached pane.
			if (mOutputWindowPane == null) {
				mOutputWindowPane = mDte.ToolWindows.OutputWindow.OutputWindowPanes.Add(mOutputWindowPaneName);
			}
			return mOutputWindowPane;
		}
	}
}
