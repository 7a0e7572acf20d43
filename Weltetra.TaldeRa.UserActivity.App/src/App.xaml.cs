using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Threading;
using Weltetra.TaldeRa.Core;
using Weltetra.TaldeRa.UserActivity.App.Properties;

namespace Weltetra.TaldeRa.UserActivity.App
{
	/// <summary>
	/// Starts the watchers exported to MEF, the periodic upload of the cached activities and the
	/// recommendations, shows the main window, and stops them all on exit.
	/// </summary>
	public partial class App : Application
	{
		private SystemInputListener mSystemInputListener;
		private ActivityComposer mActivityComposer;
		/// <summary>
		/// The composer asks only these, the watchers that started, for their states.
		/// </summary>
		private List<IActivityWatcher> mStartedWatchers = new List<IActivityWatcher>();

		private void Application_Startup(object sender, StartupEventArgs e)
		{
			var watchers = ComponentCache.Default.Container.GetExportedValues<IActivityWatcher>();
			mSystemInputListener = new SystemInputListener();
			// The composer records on this (the UI) thread's dispatcher.
			mActivityComposer = new ActivityComposer(mStartedWatchers, Dispatcher.CurrentDispatcher);
			foreach (var w in watchers)
			{
				// A watcher that cannot start (no Lync client, no WMI) is only logged; the others
				// still run.
				try
				{
					w.Start(mActivityComposer, mSystemInputListener);
					mStartedWatchers.Add(w);
				}
				catch (Exception ex)
				{
					AppTracer.Instance.WriteError(string.Format("Watcher '{0}' failed to start. Exception:\n{1}", w.GetType().FullName, ex));
				}
			}

			ActivityCache.Instance.StartPeriodicCommit();
			// Start asks the server for the recommendation types when none are set yet, and
			// throws while it is down; activities are still recorded then.
			try
			{
				RecommendationBase.Default.Start();
			}
			catch (Exception ex)
			{
				AppTracer.Instance.WriteError("Recommendations failed to start. Exception:\n" + ex);
			}

			var mainWindow = new MainWindow(mActivityComposer);
			if (Settings.Default.IsMinimizedOnStartup)
			{
				mainWindow.WindowState = WindowState.Minimized;
			}
			this.MainWindow = mainWindow;
			mainWindow.Show();
		}

		private void Application_Exit(object sender, ExitEventArgs e)
		{
			RecommendationBase.Default.Stop();
			ActivityCache.Instance.StopPeriodicCommit();
			foreach (var w in mStartedWatchers)
			{
				try
				{
					w.Stop();
				}
				catch (Exception ex)
				{
					AppTracer.Instance.WriteError(string.Format("Watcher '{0}' failed to stop. Exception:\n{1}", w.GetType().FullName, ex));
				}
			}
		}
	}
}
