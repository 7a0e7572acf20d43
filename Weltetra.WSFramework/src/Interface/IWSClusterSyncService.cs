namespace Weltetra.WSFramework.Interface
{
    /// <summary>
    /// Service that provides synhronization between nodes in web farm
    /// </summary>
    public interface IWSClusterSyncService
    {
        /// <summary>
        /// Updates or inserts into row into vw_WS_ENUM_CACHE_SYNC
        /// </summary>
        /// <param name="syncPointName">Name of the synchronization point</param>
        /// <param name="options">Synh. options</param>
        void SetSyncPoint(string syncPointName, WSClusterSyncNotifyOptions options);
        
        /// <summary>
        /// Subscribes recepient for a synch pont
        /// </summary>
        /// <param name="syncPointName">Synch point name</param>
        void SubscribeRecipient(string syncPointName, IWSClusterSyncNotify recipient);

        /// <summary>
        /// Subscribes recepient for synch points
        /// </summary>
        /// <param name="syncPointNames">Synch point names</param>
        void SubscribeRecipient(System.Collections.Generic.IEnumerable<string> syncPointNames, IWSClusterSyncNotify recipient);

        /// <summary>
        /// Unsubscribes recepient 
        /// </summary>
        void UnsubscribeRecipient(string syncPointName, IWSClusterSyncNotify recipient);

        /// <summary>
        /// Unsubscribes recepient for a synch points
        /// </summary>
        void UnsubscribeRecipient(System.Collections.Generic.IEnumerable<string> syncPointNames, IWSClusterSyncNotify recipient);

        /// <summary>
        /// Unsubscribes recepient (from all subscribed synch points) 
        /// </summary>
        void UnsubscribeRecipient(IWSClusterSyncNotify recipient);
    }
}
