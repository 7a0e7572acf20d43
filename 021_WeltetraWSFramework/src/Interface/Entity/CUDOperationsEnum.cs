using Weltetra.WSFramework.Attributes;

namespace Weltetra.WSFramework.Interface.Entity
{
    /// <summary>
    /// Operations on data entities; select operations come in lock-mode and historical-mode forms.
    /// </summary>
    public enum CUDOperationsEnum
    {
        /// <summary>
        /// None comes first so it is the default value 0.
        /// </summary>
        None,
        SelectByID_LockMode,
        SelectByFK_LockMode,
        SelectByPattern_LockMode,
        SelectByID_HistoricalMode,
        SelectByFK_HistoricalMode,
        SelectByPattern_HistoricalMode,
        Insert,
        Delete,
        Update,
        DeletePermanent,
        DeleteHistorical,
        UpdateRevision,
        UpdateRevisionAndInterval,
        UpdateChange,
        InsertHistorical
    }
}
