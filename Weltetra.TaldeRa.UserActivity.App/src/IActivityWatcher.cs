using System;
using Weltetra.TaldeRa.UserActivity.Svc.Interfaces;

namespace Weltetra.TaldeRa.UserActivity.App
{
	/// <summary>
	/// A source of events, exported to MEF as IActivityWatcher and started by the App. A watcher
	/// hands its events to the composer (BeginAddEvent); when an activity ends it may add one state.
	/// </summary>
	public interface IActivityWatcher : IDisposable
	{
		void Start(ActivityComposer activityComposer, SystemInputListener systemInputListener);

		void Stop();

		/// <summary>
		/// The state to store with the activity being finished, or null for none.
		/// </summary>
		StateDto OnActivityFinishing();
	}
}
