namespace Weltetra.WSFramework.Service
{
	/// <summary>
	/// Members get implicit values 0 to 4 in declaration order; inserting or reordering members
	/// changes those numbers.
	/// </summary>
	public enum ClusterLockEnum
	{
		/// <summary>
		/// Lock was granted with no waiting.
		/// </summary>
		Granted,

		/// <summary>
		/// Lock was granted after some waiting.
		/// </summary>
		GrantedWithWaiting,

		/// <summary>
		/// Lock could not be granted due to timeout.
		/// </summary>
		Timeout,

		/// <summary>
		/// Lock could not be granted because of cance.
		/// </summary>
		Canceled,

		/// <summary>
		/// The lock was rejected as a deadlock victim.
		/// </summary>
		Deadlock
	}

	/// <summary>
	/// The same implicit numbering from zero applies here.
	/// </summary>
	public enum ClusterLockModeEnum
	{
		/// <summary>
		/// The resource is locked in shared mode.
		/// </summary>
		Shared,

		/// <summary>
		/// The resource is locked in update mode.
		/// </summary>
		Update,

		/// <summary>
		/// The resource is locked in shared intent mode.
		/// </summary>
		IntentShared,

		/// <summary>
		/// The resource is locked in exclusive intent mode.
		/// </summary>
		IntentExclusive,

		/// <summary>
		/// The resource is locked in exclusive mode
		/// </summary>
		Exclusive
	}
}
