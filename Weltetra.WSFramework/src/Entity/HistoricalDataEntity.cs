using System;
using System.Collections.Generic;
using System.Reflection;
using Weltetra.WSFramework.Interface;
using Weltetra.WSFramework.Interface.Entity;
using Weltetra.WSFramework.Transaction;

namespace Weltetra.WSFramework.Entity
{
    /// <summary>
    /// Base of the generated entities of bitemporal tables. Besides the key columns it holds the
    /// business validity (ThFrom, ThTo), the technical columns, and the modes the S and M
    /// procedures take (Oper, FlagsM, FlagsS, Historical, Placelock, ThWhen, TwWhen).
    /// </summary>
    [Serializable]
    public abstract class HistoricalDataEntity : BaseDataEntity
    {
        private char? _Oper;
        private string _FlagsM;
        private string _FlagsS;
        private int? _Historical;
        private int? _Placelock;
        private DateTime? _ThWhen;
        private DateTime? _TwWhen;
        private DateTime? _ThFrom;
        private DateTime? _ThTo;

        #region Procedure modes

        public bool OperSpecified { get; set; }
        public bool OperEmpty { get { return !OperSpecified || _Oper == null; } }
        /// <summary>
        /// Operation code passed to the M procedure.
        /// </summary>
        public char? Oper
        {
            get { return _Oper; }
            set { _Oper = value; OperSpecified = true; }
        }

        public bool FlagsMSpecified { get; set; }
        public bool FlagsMEmpty { get { return !FlagsMSpecified || _FlagsM == null; } }
        /// <summary>
        /// Flags passed to the M procedure.
        /// </summary>
        public string FlagsM
        {
            get { return _FlagsM; }
            set { _FlagsM = value; FlagsMSpecified = true; }
        }

        public bool FlagsSSpecified { get; set; }
        public bool FlagsSEmpty { get { return !FlagsSSpecified || _FlagsS == null; } }
        /// <summary>
        /// Flags passed to the S procedure.
        /// </summary>
        public string FlagsS
        {
            get { return _FlagsS; }
            set { _FlagsS = value; FlagsSSpecified = true; }
        }

        public bool HistoricalSpecified { get; set; }
        public bool HistoricalEmpty { get { return !HistoricalSpecified || _Historical == null; } }
        /// <summary>
        /// Historical select mode (SelectHistoricalModeEnum) passed to the S procedure.
        /// </summary>
        public int? Historical
        {
            get { return _Historical; }
            set { _Historical = value; HistoricalSpecified = true; }
        }

        public bool PlacelockSpecified { get; set; }
        public bool PlacelockEmpty { get { return !PlacelockSpecified || _Placelock == null; } }
        /// <summary>
        /// Lock mode (SelectLockModeEnum) passed to the S procedure.
        /// </summary>
        public int? Placelock
        {
            get { return _Placelock; }
            set { _Placelock = value; PlacelockSpecified = true; }
        }

        public bool ThWhenSpecified { get; set; }
        public bool ThWhenEmpty { get { return !ThWhenSpecified || _ThWhen == null; } }
        /// <summary>
        /// Business time at which the S procedure selects the valid versions.
        /// </summary>
        public DateTime? ThWhen
        {
            get { return _ThWhen; }
            set { _ThWhen = value; ThWhenSpecified = true; }
        }

        public bool TwWhenSpecified { get; set; }
        public bool TwWhenEmpty { get { return !TwWhenSpecified || _TwWhen == null; } }
        /// <summary>
        /// Technical (write) time at which the S procedure selects.
        /// </summary>
        public DateTime? TwWhen
        {
            get { return _TwWhen; }
            set { _TwWhen = value; TwWhenSpecified = true; }
        }

        #endregion

        #region Business validity

        public bool ThFromSpecified { get; set; }
        public bool ThFromEmpty { get { return !ThFromSpecified || _ThFrom == null; } }
        /// <summary>
        /// Start of the business validity of this version.
        /// </summary>
        public DateTime? ThFrom
        {
            get { return _ThFrom; }
            set { _ThFrom = value; ThFromSpecified = true; }
        }

        public bool ThToSpecified { get; set; }
        public bool ThToEmpty { get { return !ThToSpecified || _ThTo == null; } }
        /// <summary>
        /// End of the business validity of this version.
        /// </summary>
        public DateTime? ThTo
        {
            get { return _ThTo; }
            set { _ThTo = value; ThToSpecified = true; }
        }

        #endregion

        #region Technical columns

        public string Uid { get; set; }
        public int? Snum { get; set; }
        public int? Spos { get; set; }
        public DateTime? TwEnd { get; set; }
        public DateTime? ThBegin { get; set; }
        public DateTime? ThFromLast { get; set; }
        public DateTime? ThEnd { get; set; }
        public DateTime? TwFrom { get; set; }
        public DateTime? TwTo { get; set; }
        public bool? Valid { get; set; }
        public int? Position { get; set; }
        public DateTime? Twrite { get; set; }
        public DateTime? TwCreate { get; set; }
        public DateTime? TwLastModify { get; set; }

        #endregion

        #region CUD

        /// <summary>
        /// Deletes the record with all its versions.
        /// </summary>
        public virtual void DeletePermanent()
        {
            DeletePermanentInternal();
        }

        public virtual void InsertHistorical()
        {
            InsertHistoricalInternal();
        }

        public virtual void InsertHistorical(DateTime? thFrom)
        {
            InsertHistoricalInternal(thFrom);
        }

        public virtual void InsertHistorical(DateTime? thFrom, DateTime? thTo)
        {
            InsertHistoricalInternal(thFrom, thTo);
        }

        public virtual void UpdateRevision()
        {
            UpdateRevisionInternal();
        }

        public virtual void UpdateRevision(DateTime thWhen)
        {
            UpdateRevisionInternal(thWhen);
        }

        public virtual void UpdateChange()
        {
            UpdateChangeInternal();
        }

        public virtual void UpdateChange(DateTime thWhen)
        {
            UpdateChangeInternal(thWhen);
        }

        public virtual void DeleteHistorical()
        {
            DeleteHistoricalInternal();
        }

        public virtual void DeleteHistorical(DateTime thTo)
        {
            DeleteHistoricalInternal(thTo);
        }

        protected virtual void DeletePermanentInternal()
        {
            AttachDelete(CUDOperationsEnum.DeletePermanent);
        }

        /// <summary>
        /// Inserts a version with the validity already set on the entity.
        /// </summary>
        protected virtual void InsertHistoricalInternal()
        {
            AttachInsert(CUDOperationsEnum.InsertHistorical);
        }

        protected virtual void InsertHistoricalInternal(DateTime? thFrom)
        {
            ThFrom = thFrom;
            InsertHistoricalInternal();
        }

        protected virtual void InsertHistoricalInternal(DateTime? thFrom, DateTime? thTo)
        {
            ThFrom = thFrom;
            ThTo = thTo;
            InsertHistoricalInternal();
        }

        /// <summary>
        /// Corrects the version in place.
        /// </summary>
        protected virtual void UpdateRevisionInternal()
        {
            AttachUpdate(CUDOperationsEnum.UpdateRevision);
        }

        /// <summary>
        /// Corrects the version valid from thWhen.
        /// </summary>
        protected virtual void UpdateRevisionInternal(DateTime thWhen)
        {
            ThFrom = thWhen;
            UpdateRevisionInternal();
        }

        /// <summary>
        /// Records a change as a new version.
        /// </summary>
        protected virtual void UpdateChangeInternal()
        {
            AttachUpdate(CUDOperationsEnum.UpdateChange);
        }

        /// <summary>
        /// Records a change as a new version valid from thWhen.
        /// </summary>
        protected virtual void UpdateChangeInternal(DateTime thWhen)
        {
            ThFrom = thWhen;
            UpdateChangeInternal();
        }

        /// <summary>
        /// Ends the validity of the record.
        /// </summary>
        protected virtual void DeleteHistoricalInternal()
        {
            AttachDelete(CUDOperationsEnum.DeleteHistorical);
        }

        /// <summary>
        /// Ends the validity of the record at thTo.
        /// </summary>
        protected virtual void DeleteHistoricalInternal(DateTime thTo)
        {
            ThTo = thTo;
            DeleteHistoricalInternal();
        }

        #endregion

        #region Select

        /// <summary>
        /// Puts the lock and historical modes on the pattern before it selects.
        /// </summary>
        public override IList<TResult> Select<TResult>(TResult pattern, SelectLockModeEnum lockMode, SelectHistoricalModeEnum selectMode)
        {
            HistoricalDataEntity entity = (HistoricalDataEntity)(object)pattern;
            entity.Placelock = (int)lockMode;
            entity.Historical = (int)selectMode;
            return Select(pattern);
        }

        /// <summary>
        /// Runs the pattern's select under the given operation. Without a lock mode the
        /// transaction's default lock mode applies, without a time the business time; without a
        /// historical mode the procedure's default applies.
        /// </summary>
        protected static IList<T> SelectWithModes<T>(T pattern, CUDOperationsEnum operation, DateTime? time, SelectLockModeEnum? lockMode, SelectHistoricalModeEnum? selectMode)
            where T : HistoricalDataEntity, new()
        {
            IWSTransactionContext context = WSTransactionContext.GetTransactionContext();
            pattern.SCUDOperation = operation;
            pattern.Placelock = (int)(lockMode ?? context.DefaultLockMode);
            if (selectMode.HasValue)
            {
                pattern.Historical = (int)selectMode.Value;
            }
            pattern.ThWhen = time ?? context.BusinessTime;
            return pattern.Select(pattern);
        }

        private static IList<T> SelectById<T>(int id, DateTime? time, SelectLockModeEnum? lockMode, SelectHistoricalModeEnum? selectMode)
            where T : HistoricalDataEntity, new()
        {
            T pattern = new T();
            pattern.Id = id;
            return SelectWithModes(pattern, CUDOperationsEnum.SelectById, time, lockMode, selectMode);
        }

        /// <summary>
        /// The property that the foreign key interface IFk names is set to fkId.
        /// </summary>
        private static IList<T> SelectByFk<IFk, T>(int fkId, DateTime? time, SelectLockModeEnum? lockMode, SelectHistoricalModeEnum? selectMode)
            where T : HistoricalDataEntity, new()
        {
            T pattern = new T();
            PropertyInfo fk = GetPropertyFromPropertyInterface(pattern, typeof(IFk));
            Type fkType = Nullable.GetUnderlyingType(fk.PropertyType) ?? fk.PropertyType;
            fk.SetValue(pattern, System.Convert.ChangeType(fkId, fkType), null);
            return SelectWithModes(pattern, CUDOperationsEnum.SelectByFk, time, lockMode, selectMode);
        }

        public static T SelectByIdInternal<T>(int id) where T : HistoricalDataEntity, new()
        {
            return FirstOrNull(SelectById<T>(id, null, null, null));
        }

        public static T SelectByIdInternal<T>(int id, SelectLockModeEnum lockMode) where T : HistoricalDataEntity, new()
        {
            return FirstOrNull(SelectById<T>(id, null, lockMode, null));
        }

        public static T SelectByIdInternal<T>(int id, DateTime time) where T : HistoricalDataEntity, new()
        {
            return FirstOrNull(SelectById<T>(id, time, null, null));
        }

        public static T SelectByIdInternal<T>(int id, DateTime time, SelectLockModeEnum lockMode) where T : HistoricalDataEntity, new()
        {
            return FirstOrNull(SelectById<T>(id, time, lockMode, null));
        }

        public static IList<T> SelectByIdInternal<T>(int id, SelectHistoricalModeEnum selectMode) where T : HistoricalDataEntity, new()
        {
            return SelectById<T>(id, null, null, selectMode);
        }

        public static IList<T> SelectByIdInternal<T>(int id, DateTime time, SelectHistoricalModeEnum selectMode) where T : HistoricalDataEntity, new()
        {
            return SelectById<T>(id, time, null, selectMode);
        }

        public static IList<T> SelectByIdInternal<T>(int id, SelectLockModeEnum lockMode, SelectHistoricalModeEnum selectMode) where T : HistoricalDataEntity, new()
        {
            return SelectById<T>(id, null, lockMode, selectMode);
        }

        public static IList<T> SelectByIdInternal<T>(int id, DateTime time, SelectLockModeEnum lockMode, SelectHistoricalModeEnum selectMode) where T : HistoricalDataEntity, new()
        {
            return SelectById<T>(id, time, lockMode, selectMode);
        }

        public static IList<T> SelectByFkInternal<IFk, T>(int fkId) where T : HistoricalDataEntity, new()
        {
            return SelectByFk<IFk, T>(fkId, null, null, null);
        }

        public static IList<T> SelectByFkInternal<IFk, T>(int fkId, SelectLockModeEnum lockMode) where T : HistoricalDataEntity, new()
        {
            return SelectByFk<IFk, T>(fkId, null, lockMode, null);
        }

        public static IList<T> SelectByFkInternal<IFk, T>(int fkId, DateTime time) where T : HistoricalDataEntity, new()
        {
            return SelectByFk<IFk, T>(fkId, time, null, null);
        }

        public static IList<T> SelectByFkInternal<IFk, T>(int fkId, DateTime time, SelectLockModeEnum lockMode) where T : HistoricalDataEntity, new()
        {
            return SelectByFk<IFk, T>(fkId, time, lockMode, null);
        }

        public static IList<T> SelectByFkInternal<IFk, T>(int fkId, SelectHistoricalModeEnum selectMode) where T : HistoricalDataEntity, new()
        {
            return SelectByFk<IFk, T>(fkId, null, null, selectMode);
        }

        public static IList<T> SelectByFkInternal<IFk, T>(int fkId, DateTime time, SelectHistoricalModeEnum selectMode) where T : HistoricalDataEntity, new()
        {
            return SelectByFk<IFk, T>(fkId, time, null, selectMode);
        }

        public static IList<T> SelectByFkInternal<IFk, T>(int fkId, SelectLockModeEnum lockMode, SelectHistoricalModeEnum selectMode) where T : HistoricalDataEntity, new()
        {
            return SelectByFk<IFk, T>(fkId, null, lockMode, selectMode);
        }

        public static IList<T> SelectByFkInternal<IFk, T>(int fkId, DateTime time, SelectLockModeEnum lockMode, SelectHistoricalModeEnum selectMode) where T : HistoricalDataEntity, new()
        {
            return SelectByFk<IFk, T>(fkId, time, lockMode, selectMode);
        }

        /// <summary>
        /// Selects by the specified properties of the pattern, which is the entity itself.
        /// </summary>
        public static IList<T> SelectByPatternInternal<T>(T pattern) where T : HistoricalDataEntity, new()
        {
            return SelectWithModes(pattern, CUDOperationsEnum.SelectByPattern, null, null, null);
        }

        public static IList<T> SelectByPatternInternal<T>(T pattern, SelectLockModeEnum lockMode) where T : HistoricalDataEntity, new()
        {
            return SelectWithModes(pattern, CUDOperationsEnum.SelectByPattern, null, lockMode, null);
        }

        public static IList<T> SelectByPatternInternal<T>(T pattern, DateTime time) where T : HistoricalDataEntity, new()
        {
            return SelectWithModes(pattern, CUDOperationsEnum.SelectByPattern, time, null, null);
        }

        public static IList<T> SelectByPatternInternal<T>(T pattern, DateTime time, SelectLockModeEnum lockMode) where T : HistoricalDataEntity, new()
        {
            return SelectWithModes(pattern, CUDOperationsEnum.SelectByPattern, time, lockMode, null);
        }

        public static IList<T> SelectByPatternInternal<T>(T pattern, SelectHistoricalModeEnum selectMode) where T : HistoricalDataEntity, new()
        {
            return SelectWithModes(pattern, CUDOperationsEnum.SelectByPattern, null, null, selectMode);
        }

        public static IList<T> SelectByPatternInternal<T>(T pattern, DateTime time, SelectHistoricalModeEnum selectMode) where T : HistoricalDataEntity, new()
        {
            return SelectWithModes(pattern, CUDOperationsEnum.SelectByPattern, time, null, selectMode);
        }

        public static IList<T> SelectByPatternInternal<T>(T pattern, SelectLockModeEnum lockMode, SelectHistoricalModeEnum selectMode) where T : HistoricalDataEntity, new()
        {
            return SelectWithModes(pattern, CUDOperationsEnum.SelectByPattern, null, lockMode, selectMode);
        }

        public static IList<T> SelectByPatternInternal<T>(T pattern, DateTime time, SelectLockModeEnum lockMode, SelectHistoricalModeEnum selectMode) where T : HistoricalDataEntity, new()
        {
            return SelectWithModes(pattern, CUDOperationsEnum.SelectByPattern, time, lockMode, selectMode);
        }

        #endregion
    }
}
