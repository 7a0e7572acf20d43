namespace Weltetra.TaldeRa.UserActivity.App.ActivityWatchers
{
    /// <summary>
    /// Watcher of the web browser. Only the text last copied in a browser is here; no watcher in
    /// this program sets it, so it stays null and VsActivityWatcherService drops IDE copy
    /// operations (it keeps only code copied from the web).
    /// </summary>
    public class WebBrowserWatcher
    {
        public static string LastCopiedText { get; set; }
    }
}
