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
        InsertHistorical,
        /// <summary>
        /// Select, create, update or delete as the data says: DeleteFlag true deletes, a null
        /// PrimaryKey inserts, any other key updates.
        /// </summary>
        SCUD,
        /// <summary>
        /// Operations the generated select procedures accept (by id, foreign key, pattern, entity id, time).
        /// </summary>
        Select,
        SelectById,
        SelectByFk,
        SelectByPattern,
        SelectByEntityId,
        SelectByTime,
        SelectCurrent,
        SelectSortedAsc,
        SelectUnsorted,
        SelectVersions,
        History,
        /// <summary>
        /// Select operations of enum tables (C_* tables).
        /// </summary>
        SP_S_ById,
        SP_S_ByFK,
        SP_S_ByPattern,
        SP_EntityId,
        SP_JT_AppLayerSelect,
        SP_InfrastructureSelect,
        PatternSearchAllSCD2,
        PatternSearchAllSCD2_I,
        PatternSearchAllTIMESSCD2,
        PatternSearchAllTIMESSCD2_I,
        PatternSearchTTWSCD2,
        PatternSearchTTWSCD2_I,
        SCUDCreateHistoricalProc,
        SCUDCreateProc,
        SCUDHistoricalProc,
        SCUDInsertProc,
        SCUDModifyHistoricalProc,
        SCUDSelectHistoricalProc,
        /// <summary>
        /// Insert, update and delete variants the generated M procedure wrappers accept.
        /// </summary>
        SInsert,
        SInsertWithTidDateInsert,
        SUpdate,
        SDeactivateRecord,
        SDeactivateRecordWithPlacelock,
        SActivateRecordWithPlacelock,
        SDelete,
        SDeleteWithTidDateDelete,
        SDeletePhysically,
        InsForIdentity,
        InsUpdate,
        InsToClone,
        InsToCntreg,
        TrueDelete,
        CloseInReg,
        BeforeInsert,
        BeforeInsertSvoKeys,
        BeforePhysicalUpdate,
        BeforePhysicalUpdateSvoKeys,
        BeforeUpdateChangeHistory,
        BeforeUpdateSvoKeys,
        BeforeDelete,
        BeforeDeleteChangeHistory,
        BeforeDeletePhysical,
        I,
        U,
        D,
        Docasny_relizator_daneho_UC,
        Release_relizacie_daneho_UC_alebo_spolocneho_kroku,
        Release_opatovneho_pouzitia_daneho_UC_alebo_spolocneho_kroku,
        Uitovanie_daneho_UC_alebo_spolocneho_kroku,
        Zanik_relizacie_daneho_UC_alebo_spolocneho_kroku,
        Deaktivacia_daneho_UC_alebo_spolocneho_kroku
    }
}
