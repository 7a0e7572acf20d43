namespace Weltetra.WSFramework.Interface
{
    /// <summary>
    /// Which cluster nodes are told about a change.
    /// </summary>
    public enum WSClusterSyncNotifyOptions
    {
        NotifyEveryone = 0,
        NotifyMe = 1,
        NotifyOthers = 2
    }
}
