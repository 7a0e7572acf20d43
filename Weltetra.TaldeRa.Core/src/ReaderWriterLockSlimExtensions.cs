/*
 * Wraps the enter and exit pairs of ReaderWriterLockSlim in IDisposable scopes, so callers can
 * write using (sync.BeginRead()) { ... } and the lock is released on dispose, even when an
 * exception leaves the block. Each scope enters its lock only if the current thread does not
 * already hold that kind of lock. On dispose it exits only what it entered, so nested scopes of
 * the same kind on one thread do nothing. The locks belong to a thread, so a scope must be
 * disposed on the thread that created it.
 */
using System;
using System.Threading;

namespace Weltetra.TaldeRa.Core
{
	public static class ReaderWriterLockSlimExtensions
	{
		#region Nested Types
		#region ReadLockScope
		private sealed class ReadLockScope : IDisposable
		{
			private ReaderWriterLockSlim mSync;

			public ReadLockScope(ReaderWriterLockSlim sync)
			{
				if (sync == null)
				{
					throw new ArgumentNullException("sync");
				}
				// When the thread already holds a read lock, mSync stays null, and this scope
				// neither enters nor exits. The inner dispose of a BeginRead nested in a BeginRead
				// therefore releases nothing.
				if (!sync.IsReadLockHeld)
				{
					mSync = sync;
					sync.EnterReadLock();
				}
			}

			public void Dispose()
			{
				// Clearing mSync makes a second Dispose do nothing instead of exiting the lock
				// twice.
				if (mSync != null)
				{
					mSync.ExitReadLock();
					mSync = null;
				}
			}
		}
		#endregion

		#region WriteLockScope
		private sealed class WriteLockScope : IDisposable
		{
			private ReaderWriterLockSlim mSync;

			public WriteLockScope(ReaderWriterLockSlim sync)
			{
				if (sync == null)
				{
					throw new ArgumentNullException("sync");
				}
				if (!sync.IsWriteLockHeld)
				{
					mSync = sync;
					sync.EnterWriteLock();
				}
			}

			public void Dispose()
			{
				if (mSync != null)
				{
					mSync.ExitWriteLock();
					mSync = null;
				}
			}
		}
		#endregion

		#region UpgradableReadLockScope
		private sealed class UpgradableReadLockScope : IDisposable
		{
			private ReaderWriterLockSlim mSync;

			public UpgradableReadLockScope(ReaderWriterLockSlim sync)
			{
				if (sync == null)
				{
					throw new ArgumentNullException("sync");
				}
				// Only the same kind of lock is checked. A BeginWrite opened inside this scope
				// still enters the write lock, which is how the upgrade happens, and the scopes
				// must be disposed innermost first.
				if (!sync.IsUpgradeableReadLockHeld)
				{
					mSync = sync;
					sync.EnterUpgradeableReadLock();
				}
			}

			public void Dispose()
			{
				if (mSync != null)
				{
					mSync.ExitUpgradeableReadLock();
					mSync = null;
				}
			}
		}
		#endregion
		#endregion

		public static IDisposable BeginRead(this ReaderWriterLockSlim obj)
		{
			return new ReadLockScope(obj);
		}

		public static IDisposable BeginUpgradableRead(this ReaderWriterLockSlim obj)
		{
			return new UpgradableReadLockScope(obj);
		}

		public static IDisposable BeginWrite(this ReaderWriterLockSlim obj)
		{
			return new WriteLockScope(obj);
		}
	}
}
