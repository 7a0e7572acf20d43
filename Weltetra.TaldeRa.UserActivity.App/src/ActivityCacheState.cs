namespace Weltetra.TaldeRa.UserActivity.App
{
	/// <summary>
	/// State of the periodic commit of ActivityCache. Stoped comes first, so a new cache starts
	/// stopped.
	/// </summary>
	public enum ActivityCacheState
	{
		Stoped,
		Idle,
		Sending,
	}
}
