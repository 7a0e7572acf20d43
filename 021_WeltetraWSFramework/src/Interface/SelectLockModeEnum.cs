namespace Weltetra.WSFramework.Interface
{
    /// <summary>
    /// Lock behaviour used when rows are selected.
    /// </summary>
    public enum SelectLockModeEnum
    {
        ReadLock = 0,
        PlaceLock = 1,
        DirtyRead = 2
    }
}
