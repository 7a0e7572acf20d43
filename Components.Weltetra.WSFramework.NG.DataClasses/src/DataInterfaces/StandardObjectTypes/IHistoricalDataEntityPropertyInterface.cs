namespace Components.Weltetra.WSFramework.NG.DataInterfaces.StandardObjectTypes
{
    /// <summary>
    /// Types shared by historical data entities.
    /// </summary>
    public static class IHistoricalDataEntityPropertyInterface
    {
        /// <summary>
        /// Kind of change made to an enumeration record, as passed to the enum update callbacks.
        /// </summary>
        public enum EnumOperationType
        {
            Insert,
            Update,
            Delete
        }
    }
}
