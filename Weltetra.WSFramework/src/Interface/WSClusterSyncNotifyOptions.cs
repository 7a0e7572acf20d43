namespace Weltetra.WSFramework.Interface
{
    /// <summary>
    /// Which cluster nodes are told about a change.
    /// </summary>
    public enum WSClusterSyncNotifyOptions
    {
        NotifyEveryone = 0,
        NotifyMe = 1,
        NotifyOthers = 2,
        // The options Weltetra.WSFramework.Implementation's ClusterSyncService.SetSyncPoint turns into the owner's prefix.
        NoOption = 3, NotifyOnce = 4, OnlyThisServer = 5, AllExceptServer = 6, AllExceptProcess = 7
    }
}
