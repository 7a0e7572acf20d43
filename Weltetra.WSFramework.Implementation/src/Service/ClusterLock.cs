/*
 * Acquires a named cluster lock through the database data context of the current transaction when
 * a ClusterLock is constructed, and releases it when the object is disposed, so callers hold it
 * for the span between the two, typically in a using block. The constructor runs the get-lock
 * stored procedure, maps its integer result to LockResult or throws, and traces the outcome
 * through an OperationStopwatch that lives until Dispose. Dispose releases the lock only if it was
 * granted, then disposes the stopwatch.
 */
using System;

using Components.Weltetra.WSFramework.NG.DataClasses;

using Weltetra.Gems.Trace;
using Weltetra.WSFramework.Interface;
using Weltetra.WSFramework.Transaction;

namespace Weltetra.WSFramework.Service
{
	internal class ClusterLockTraceSources
	{
		/// <summary>
		/// Single static trace source shared by every ClusterLock instance for its stopwatch
		/// traces.
		/// </summary>
		public static TraceSource ClusterLock = Tracer.GetSource("ClusterLock");
	}

	/// <summary>
	/// Object to access cluster locking.
	/// </summary>
	public class ClusterLock : IDisposable
	{
		private WeltetraWSFrameworkNGDataContext _dataCtx = null; // database context

		/// <summary>
		/// Taken when the object is created; the constructor obtains the data context from it, so
		/// both lock and release run through that transaction's data context.
		/// </summary>
		private IWSTransactionContext _ctx = WSTransactionContext.GetTransactionContext(); // transaction context

		private string _resourceName;

		private ClusterLockEnum _lockResult; // lock result

		private OperationStopwatch _lockOperationStopwatch; // operation stopwatch

		private bool _isDisposed;

		/// <summary>
		/// Constructor writes tracing info about locking operation.
		/// </summary>
		/// <param name="resourceName">resource name</param>
		/// <param name="lockMode">lock mode</param>
		/// <param name="NlLockTimeout">locking timeout</param>
		public ClusterLock(string resourceName, ClusterLockModeEnum lockMode, int NlLockTimeout)
		{
			this._resourceName = resourceName;
			this._dataCtx = _ctx.GetDataContext<WeltetraWSFrameworkNGDataContext>();
			this._lockOperationStopwatch = new OperationStopwatch(ClusterLockTraceSources.ClusterLock, resourceName, string.Format("mode:'{0}' timeout(milisec): {1}", lockMode.ToString(), NlLockTimeout));

			//explicitly supported SST_GetLock returns
			int? lockResult;
			// The procedure reports through the out parameter: 0 and 1 map to the two granted
			// states, -1 to Timeout, and -2, -3 and -999 throw, so no object is returned for
			// those. A null or any other value leaves _lockResult unchanged.
			this._dataCtx.SpGetLockSST(resourceName, lockMode.ToString(), NlLockTimeout, out lockResult);

			if (lockResult.HasValue)
			{
				switch ((int)lockResult)
				{
					case 0: {
						_lockResult = ClusterLockEnum.Granted;
						break;
					}
					case 1: {
						_lockResult = ClusterLockEnum.GrantedWithWaiting;
						break;
					}
					case -1: {
						_lockResult = ClusterLockEnum.Timeout;
						break;
					}
					case -2: {
						throw new Exception(string.Format("Cluster lock canceled resource:'{0}'", resourceName));
					}
					case -3: {
						throw new Exception(string.Format("Cluster lock deadlock resource:'{0}'", resourceName));
					}
					case -999: {
						throw new Exception(string.Format("Cluster lock error resource:'{0}'", resourceName));
					}
					default:
					{
						break;
					}
				}
			}

			this._lockOperationStopwatch.WriteInfo(string.Format("oper:'{0}' state: '{1}'", resourceName, this._lockResult.ToString()));
		}

		/// <summary>
		/// Gets a result of request to lock resource
		/// </summary>
		public ClusterLockEnum LockResult
		{
			get
			{
				return _lockResult;
			}
		}

		/// <summary>
		/// Disposes resource. Write tacing info if appropriate.
		/// </summary>
		public void Dispose()
		{
			// Repeated calls return here, so the release procedure and stopwatch disposal run at
			// most once.
			if (this._isDisposed) return;

			if (this.LockResult == ClusterLockEnum.Granted || this.LockResult == ClusterLockEnum.GrantedWithWaiting)
			{
				// A failing release is only traced, not rethrown, so Dispose still disposes the
				// stopwatch and marks the object disposed.
				try
				{
					this._dataCtx.SpReleaseLockSST(this._resourceName);
					this._lockOperationStopwatch.WriteInfo(string.Format("oper:'{0}' release lock successful ", this._resourceName));
				}
				catch (Exception ex)
				{
					this._lockOperationStopwatch.WriteInfo(string.Format("oper:'{0}' release lock exception:'{1}'", this._resourceName, ex.Message));
				}
			}
			this._lockOperationStopwatch.Dispose();
			this._isDisposed = true;
		}
	}
}
