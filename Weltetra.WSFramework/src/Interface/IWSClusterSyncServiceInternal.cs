using System.Collections.Generic;

namespace Weltetra.WSFramework.Interface
{
    /// <summary>
    /// Delegates new synch point list to WSClusterSyncService
    /// </summary>
    public interface IWSClusterSyncServiceInternal
    {
        /// <summary>
        /// Monitor value
        /// </summary>
        long Counter { get; }

        /// <summary>
        /// Inits the internal synch point list
        /// </summary>
        void UpdateSynchPoints(IList<IWSSynchPoint> synchPointList);
    }
}
