using System.Collections.Generic;

namespace Weltetra.WSFramework.Interface
{
    /// <summary>
    /// Recipient of synchronization point changes
    /// </summary>
    public interface IWSClusterSyncNotify
    {
        /// <summary>
        /// Called when synchronization points have changed
        /// </summary>
        /// <param name="changedSyncPointList">Names of the changed synchronization points</param>
        void OnSyncPointChange(IList<string> changedSyncPointList);
    }
}
