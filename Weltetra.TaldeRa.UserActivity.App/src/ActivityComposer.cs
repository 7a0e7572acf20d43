/*
 * Queues incoming events onto a dispatcher thread and, while IsEnabled is true, adds each one that
 * is not a TimeHasComeDto to the cached current activity. When an event is a milestone, every
 * watcher is asked for a final state, non-null states are stored, and then the activity is
 * finished. IsEnabled raises PropertyChanged only when its value actually changes.
 */
using System;
using System.Collections.Generic;
using Weltetra.TaldeRa.UserActivity.Svc.Interfaces;
using System.Windows.Threading;
using System.ComponentModel;

namespace Weltetra.TaldeRa.UserActivity.App
{
	public class ActivityComposer : INotifyPropertyChanged
	{
		#region PropeprtyChangedHandling
		public event PropertyChangedEventHandler PropertyChanged;

		public bool IsEnabled
		{
			get { return mIsEnabled; }
			set
			{
				if(mIsEnabled != value)
				{
					mIsEnabled = value;
					if (null != PropertyChanged)
						PropertyChanged(this, new PropertyChangedEventArgs("IsEnabled"));
				}
			}
		}
		private bool mIsEnabled = true;
		#endregion 

		private IEnumerable<IActivityWatcher> mWatchers;
		private Dispatcher mDispatcher;

		public ActivityComposer(IEnumerable<IActivityWatcher> watchers, Dispatcher dispatcher)
		{
			mWatchers = watchers;
			mDispatcher = dispatcher;
		}

		public void BeginAddEvent(EventDto item) {
			// Marshals the call to the dispatcher thread, so this returns before the event is
			// recorded.
			mDispatcher.BeginInvoke(DispatcherPriority.Normal, (Action)(() => AddEvent(item) ));
		}

		private void AddEvent(EventDto item)
		{
			
			
			Console.WriteLine("3------eeeeevent"+item.GetType().ToString());
			if(IsEnabled) {
                //poznamenaj udalost
                //uloz udalost
                if (item.GetType() != typeof(TimeHasComeDto))
                {
                    ActivityCache.Instance.CurrentActivity.Events.Add(item);
                }
                 
                
				// Milestone handling also applies to TimeHasComeDto items, even though they are
				// never stored as events.
				if(item.IsMilestone) {
                    Console.WriteLine("4----------is miilllleeeeestoooone"+item.GetType().ToString());
					foreach(var w in mWatchers) {
						// A failing watcher is traced and skipped, so the remaining watchers still
						// add their states.
						try {
							var state = w.OnActivityFinishing();
                            if (state != null)
                            {
                                ActivityCache.Instance.CurrentActivity.States.Add(state);
                            }
						}
						catch (Exception ex) {
							AppTracer.Instance.WriteError(string.Format("Error on finishing activity caused by '{0}'. Exception:\n{1}", w.GetType().FullName, ex));
						}
					}

					// Runs after all watchers have been called, so their states are in the
					// activity being finished.
					ActivityCache.Instance.FinishCurrentActivity();
				}
			}
		}
	}
}
