/*
 * Keeps a bounded, in-memory log of recent messages, shared through Instance. Every Write* helper
 * funnels into Write, which appends a row stamped with local time and trims the oldest rows past
 * MaxRowCnt. GetRows and Clear take the same lock, so readers get a consistent copy while other
 * threads keep writing.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Weltetra.TaldeRa.UserActivity.App
{
	public class AppTracerRow
	{
		public enum MessageSeverity { Info, Warning, Error }

		public string Message { get; private set; }
		public MessageSeverity Severity { get; set; }
		public DateTime Time { get; private set; }

		public AppTracerRow(string msg, MessageSeverity severity, DateTime time)
		{
			this.Message = msg;
			this.Severity = severity;
			this.Time = time;
		}
	}

	public class AppTracer
	{
		public const bool ThrowInDebug = false;
		public const int MaxRowCnt = 100;

		#region Properties
		public static AppTracer Instance 
		{ 
			get 
			{
				return mInstance.Value; 
			} 
		}
		#endregion
		#region Public methods
		public AppTracerRow[] GetRows()
		{
			lock (this.mSyncObj)
			{
				// ToArray returns a snapshot, so callers can enumerate it outside the lock.
				return this.mRows.ToArray();
			}
		}

		public void WriteError(Exception ex)
		{
			// Exception.ToString includes the type, message, stack trace and inner exceptions.
			Write(ex.ToString(), AppTracerRow.MessageSeverity.Error);
		}
		public void WriteError(string error)
		{
			Write(error, AppTracerRow.MessageSeverity.Error);
		}

		public void WriteInfo(string msg)
		{
			Write(msg, AppTracerRow.MessageSeverity.Info);
		}

		public void WriteWarning(string msg)
		{
			Write(msg, AppTracerRow.MessageSeverity.Warning);
		}

		public void Write(string msg, AppTracerRow.MessageSeverity severity)
		{
			lock (this.mSyncObj)
			{
				// add row
				this.mRows.Add(new AppTracerRow(msg, severity, DateTime.Now));

				// With 100 rows stored, the next write makes 101 and removes index 0, the oldest,
				// leaving 100.
				while (this.mRows.Count > MaxRowCnt)
				{
					this.mRows.RemoveAt(0);
				}
			}
		}

		public void Clear()
		{
			lock (this.mSyncObj)
			{
				this.mRows.Clear();
			}
		}
		#endregion
		#region Private fields
		private object mSyncObj = new object();

		private List<AppTracerRow> mRows = new List<AppTracerRow>();
		#endregion
		#region Private methods
		private AppTracer()
		{
		}
		#endregion
		#region Private static methods and classes
		private static readonly Lazy<AppTracer> mInstance = new Lazy<AppTracer>(() => new AppTracer());
		#endregion
	}
}
