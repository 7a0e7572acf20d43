namespace Weltetra.TaldeRa.UserActivity.App
{
	/// <summary>
	/// Listener of the system's keyboard and mouse input that the App creates once and hands to
	/// every watcher on start. None of the watchers here reads input from it.
	/// </summary>
	public class SystemInputListener
	{
	}
}
