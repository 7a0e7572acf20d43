namespace Weltetra.WSFramework.Interface
{
    /// <summary>
    /// Lock behaviour used when rows are selected.
    /// </summary>
    public enum SelectLockModeEnum
    {
        ReadLock = 0,
        PlaceLock = 1,
        DirtyRead = 2,
        /// <summary>
        /// Reads without locks, the same as DirtyRead.
        /// </summary>
        NoLock = DirtyRead
    }
}
