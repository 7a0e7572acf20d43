/*
 * Maps one technical-user record onto the framework's historical entity base and exposes it
 * through ITPrincipal. Two string fields keep their own "specified" flag so that a value never set
 * can be told apart from one set to null, while the id, sid and iid properties forward to the base
 * class fields. Static and instance select overloads all hand the concrete type to generic base
 * helpers, each insert and delete first runs the base bookkeeping and then queues the object on
 * the data context, and Persist later writes it according to UpdateMode. Pattern queries end in
 * SelectInternal, which accepts only read-type operations.
 */
namespace Components.Weltetra.WSFramework.NG.DataClasses {
    using global::System;
    using global::System.Collections.Generic;
    using Components.Weltetra.WSFramework.NG.DataInterfaces.AAM;
    using global::Weltetra.Component.Interfaces;
    using global::Weltetra.WSFramework.Attributes;
    using global::Weltetra.WSFramework.Entity;
    using global::Weltetra.WSFramework.Interface;
    using global::Weltetra.WSFramework.Interface.Entity;

    /// <summary>
    /// Technical user
    /// </summary>
    /// <entityAttributes>
    /// <table name="tpa" description="Technical user" />
    /// <property name="SvPrincipalSid" description="Unique key" />
    /// <property name="UvPrincipalName" description="Contract name / Technical user name" />
    /// </entityAttributes>
    [PrimaryBusinessInterface(typeof(ITPrincipal))]
    [Component]
    public class TPrincipalAAM : HistoricalDataEntity, ITPrincipal {


        /// <summary>
        /// Casts the base class's _instanceOld to this type: a null field gives null, and a field
        /// holding an object of another type makes the cast throw InvalidCastException.
        /// </summary>
        public TPrincipalAAM GetInstanceOld() {
            return ((TPrincipalAAM)(this._instanceOld));
        }

        /// <summary>
        /// Returns a fixed string equal to the class name, so every instance reports the same
        /// prefix.
        /// </summary>
        public override string GetVersionPrefix() {
            return "TPrincipalAAM";
        }
        /// <summary>
        /// Holds the value behind SvPrincipalSid; it can only be read through the property once
        /// SvPrincipalSidSpecified is true.
        /// </summary>
        private string _SvPrincipalSid;
        /// <summary>
        /// Unique key
        /// </summary>
        public bool SvPrincipalSidSpecified {
            get;
            set;
        }
        /// <summary>
        /// True when the key was never specified or was specified as null; the flag is tested first
        /// and || short-circuits, so the throwing getter is never reached for an unspecified key
        /// (unspecified gives true, set to null gives true, set to a string gives false).
        /// </summary>
        public bool SvPrincipalSidEmpty {
            get {
                return ((SvPrincipalSidSpecified == false)
                            || (SvPrincipalSid == null));
            }
        }
        /// <summary>
        /// Unique key
        /// </summary>
        public string SvPrincipalSid {
            get {
                // Reading before any assignment throws instead of returning null, which keeps
                // "never set" distinct from "set to null"; callers that are unsure should test
                // SvPrincipalSidEmpty or SvPrincipalSidSpecified first.
                if ((SvPrincipalSidSpecified == false)) {
                    throw new InvalidOperationException("Property SvPrincipalSid not specified");
                }
                return this._SvPrincipalSid;
            }
            set {
                // Assigning null still marks the property as specified, so after setting null
                // SvPrincipalSidSpecified is true while SvPrincipalSidEmpty stays true.
                this._SvPrincipalSid = value;
                SvPrincipalSidSpecified = true;
            }
        }
        private string _UvPrincipalName;
        /// <summary>
        /// Contract name / Technical user name
        /// </summary>
        public bool UvPrincipalNameSpecified {
            get;
            set;
        }
        /// <summary>
        /// Same rule as SvPrincipalSidEmpty: an unspecified name or a null name both count as
        /// empty, and the getter is not called when the flag is false.
        /// </summary>
        public bool UvPrincipalNameEmpty {
            get {
                return ((UvPrincipalNameSpecified == false)
                            || (UvPrincipalName == null));
            }
        }
        /// <summary>
        /// Contract name / Technical user name
        /// </summary>
        public string UvPrincipalName {
            get {
                // Throws when the name was never assigned, or when UvPrincipalNameSpecified was
                // set back to false after an assignment; the stored field keeps its old value in
                // that case but cannot be read.
                if ((UvPrincipalNameSpecified == false)) {
                    throw new InvalidOperationException("Property UvPrincipalName not specified");
                }
                return this._UvPrincipalName;
            }
            set {
                // Any assignment, null included, turns the specified flag on; clearing the flag
                // needs a separate write to UvPrincipalNameSpecified.
                this._UvPrincipalName = value;
                UvPrincipalNameSpecified = true;
            }
        }
        /// <summary>
        /// Identify
        /// </summary>
        public int? NlPrincipalId {
            // Has no storage of its own and reads and writes the inherited Id, so this property
            // and Id always show the same value.
            get {
                return Id;
            }
            set {
                Id = value;
            }
        }
        /// <summary>
        /// Forwards the flag to base.IdSpecified, so NlPrincipalId follows the base class's
        /// specified rules rather than the local pattern used for the string fields.
        /// </summary>
        public bool NlPrincipalIdSpecified {
            get {
                return base.IdSpecified;
            }
            set {
                base.IdSpecified = value;
            }
        }
        public bool NlPrincipalIdEmpty {
            get {
                return base.IdEmpty;
            }
        }
        /// <summary>
        /// Identify
        /// </summary>
        public long? NjPrincipalSid {
            // Alias for the inherited Sid; it is a long? and unrelated to the string key
            // SvPrincipalSid.
            get {
                return Sid;
            }
            set {
                Sid = value;
            }
        }
        public bool NjPrincipalSidSpecified {
            get {
                return base.SidSpecified;
            }
            set {
                base.SidSpecified = value;
            }
        }
        public bool NjPrincipalSidEmpty {
            get {
                return base.SidEmpty;
            }
        }
        /// <summary>
        /// Identify IID
        /// </summary>
        public long? NjPrincipalIid {
            // Alias for the inherited Iid; the matching Specified and Empty properties also
            // forward to the base.
            get {
                return Iid;
            }
            set {
                Iid = value;
            }
        }
        public bool NjPrincipalIidSpecified {
            get {
                return base.IidSpecified;
            }
            set {
                base.IidSpecified = value;
            }
        }
        public bool NjPrincipalIidEmpty {
            get {
                return base.IidEmpty;
            }
        }
        /// <summary>
        /// Instance lookup that leaves building the query to the base helper, passing only this
        /// type as the result type.
        /// </summary>
        public TPrincipalAAM SelectByEntityId() {
            return SelectByEntityIdInternal<TPrincipalAAM>();
        }

        /// <summary>
        /// Each SelectById overload forwards its arguments unchanged to SelectByIdInternal; the
        /// overloads that take a SelectHistoricalModeEnum return a list, and the others return a
        /// single entity.
        /// </summary>
        public static TPrincipalAAM SelectById(int id) {
            return SelectByIdInternal<TPrincipalAAM>(id);
        }

        public static TPrincipalAAM SelectById(int id, global::Weltetra.WSFramework.Interface.SelectLockModeEnum lockMode) {
            return SelectByIdInternal<TPrincipalAAM>(id, lockMode);
        }

        /// <summary>
        /// IFk is the interface type that names which foreign key fkId is matched against; the FK
        /// overloads always return a list.
        /// </summary>
        public static IList<TPrincipalAAM> SelectByFk<IFk>(int fkId) {
            return SelectByFkInternal<IFk, TPrincipalAAM>(fkId);
        }

        public static IList<TPrincipalAAM> SelectByFk<IFk>(int fkId, global::Weltetra.WSFramework.Interface.SelectLockModeEnum lockMode) {
            return SelectByFkInternal<IFk, TPrincipalAAM>(fkId, lockMode);
        }

        /// <summary>
        /// Uses the current object as the search pattern, so the fields set on it shape what the
        /// base helper looks up.
        /// </summary>
        public IList<TPrincipalAAM> SelectByPattern() {
            return SelectByPatternInternal<TPrincipalAAM>(this);
        }

        public IList<TPrincipalAAM> SelectByPattern(global::Weltetra.WSFramework.Interface.SelectLockModeEnum lockMode) {
            return SelectByPatternInternal<TPrincipalAAM>(this, lockMode);
        }

        /// <summary>
        /// Adding a DateTime asks for the row as of that time; with no historical mode it still
        /// returns a single entity.
        /// </summary>
        public static TPrincipalAAM SelectById(int id, DateTime time) {
            return SelectByIdInternal<TPrincipalAAM>(id, time);
        }

        /// <summary>
        /// A historical mode can match several versions of the same id, which is why this overload
        /// returns a list.
        /// </summary>
        public static IList<TPrincipalAAM> SelectById(int id, global::Weltetra.WSFramework.Interface.SelectHistoricalModeEnum selectMode) {
            return SelectByIdInternal<TPrincipalAAM>(id, selectMode);
        }

        public static IList<TPrincipalAAM> SelectById(int id, DateTime time, global::Weltetra.WSFramework.Interface.SelectHistoricalModeEnum selectMode) {
            return SelectByIdInternal<TPrincipalAAM>(id, time, selectMode);
        }

        public static IList<TPrincipalAAM> SelectById(int id, global::Weltetra.WSFramework.Interface.SelectLockModeEnum lockMode, global::Weltetra.WSFramework.Interface.SelectHistoricalModeEnum selectMode) {
            return SelectByIdInternal<TPrincipalAAM>(id, lockMode, selectMode);
        }

        public static IList<TPrincipalAAM> SelectById(int id, DateTime time, global::Weltetra.WSFramework.Interface.SelectLockModeEnum lockMode, global::Weltetra.WSFramework.Interface.SelectHistoricalModeEnum selectMode) {
            return SelectByIdInternal<TPrincipalAAM>(id, time, lockMode, selectMode);
        }

        public static TPrincipalAAM SelectById(int id, DateTime time, global::Weltetra.WSFramework.Interface.SelectLockModeEnum lockMode) {
            return SelectByIdInternal<TPrincipalAAM>(id, time, lockMode);
        }

        public static IList<TPrincipalAAM> SelectByFk<IFk>(int fkId, DateTime time) {
            return SelectByFkInternal<IFk, TPrincipalAAM>(fkId, time);
        }

        public static IList<TPrincipalAAM> SelectByFk<IFk>(int fkId, global::Weltetra.WSFramework.Interface.SelectHistoricalModeEnum selectMode) {
            return SelectByFkInternal<IFk, TPrincipalAAM>(fkId, selectMode);
        }

        public static IList<TPrincipalAAM> SelectByFk<IFk>(int fkId, DateTime time, global::Weltetra.WSFramework.Interface.SelectHistoricalModeEnum selectMode) {
            return SelectByFkInternal<IFk, TPrincipalAAM>(fkId, time, selectMode);
        }

        public static IList<TPrincipalAAM> SelectByFk<IFk>(int fkId, global::Weltetra.WSFramework.Interface.SelectLockModeEnum lockMode, global::Weltetra.WSFramework.Interface.SelectHistoricalModeEnum selectMode) {
            return SelectByFkInternal<IFk, TPrincipalAAM>(fkId, lockMode, selectMode);
        }

        public static IList<TPrincipalAAM> SelectByFk<IFk>(int fkId, DateTime time, global::Weltetra.WSFramework.Interface.SelectLockModeEnum lockMode, global::Weltetra.WSFramework.Interface.SelectHistoricalModeEnum selectMode) {
            return SelectByFkInternal<IFk, TPrincipalAAM>(fkId, time, lockMode, selectMode);
        }

        public static IList<TPrincipalAAM> SelectByFk<IFk>(int fkId, DateTime time, global::Weltetra.WSFramework.Interface.SelectLockModeEnum lockMode) {
            return SelectByFkInternal<IFk, TPrincipalAAM>(fkId, time, lockMode);
        }

        public IList<TPrincipalAAM> SelectByPattern(DateTime time) {
            return SelectByPatternInternal<TPrincipalAAM>(this, time);
        }

        public IList<TPrincipalAAM> SelectByPattern(global::Weltetra.WSFramework.Interface.SelectHistoricalModeEnum selectMode) {
            return SelectByPatternInternal<TPrincipalAAM>(this, selectMode);
        }

        public IList<TPrincipalAAM> SelectByPattern(DateTime time, global::Weltetra.WSFramework.Interface.SelectHistoricalModeEnum selectMode) {
            return SelectByPatternInternal<TPrincipalAAM>(this, time, selectMode);
        }

        public IList<TPrincipalAAM> SelectByPattern(global::Weltetra.WSFramework.Interface.SelectLockModeEnum lockMode, global::Weltetra.WSFramework.Interface.SelectHistoricalModeEnum selectMode) {
            return SelectByPatternInternal<TPrincipalAAM>(this, lockMode, selectMode);
        }

        /// <summary>
        /// The untyped Select always queries by pattern in BusinessCurrent mode; it ignores lock
        /// mode and time.
        /// </summary>
        public override System.Collections.IEnumerable Select() {
            return SelectByPattern(global::Weltetra.WSFramework.Interface.SelectHistoricalModeEnum.BusinessCurrent);
        }
        public IList<TPrincipalAAM> SelectByPattern(DateTime time, global::Weltetra.WSFramework.Interface.SelectLockModeEnum lockMode, global::Weltetra.WSFramework.Interface.SelectHistoricalModeEnum selectMode) {
            return SelectByPatternInternal<TPrincipalAAM>(this, time, lockMode, selectMode);
        }

        public IList<TPrincipalAAM> SelectByPattern(DateTime time, global::Weltetra.WSFramework.Interface.SelectLockModeEnum lockMode) {
            return SelectByPatternInternal<TPrincipalAAM>(this, time, lockMode);
        }

        /// <summary>
        /// The base bookkeeping runs before the object is queued with DeleteOnSubmit; the four
        /// delete variants differ only in which base method runs first.
        /// </summary>
        public override void Delete() {
            base.DeleteInternal();
            WeltetraWSFrameworkNGDataContext _dc = GetDataContext<WeltetraWSFrameworkNGDataContext>();
            _dc.DeleteOnSubmit(this);
            return;
        }
        public override void DeletePermanent() {
            base.DeletePermanentInternal();
            WeltetraWSFrameworkNGDataContext _dc = GetDataContext<WeltetraWSFrameworkNGDataContext>();
            _dc.DeleteOnSubmit(this);
            return;
        }
        public override void DeleteHistorical() {
            base.DeleteHistoricalInternal();
            WeltetraWSFrameworkNGDataContext _dc = GetDataContext<WeltetraWSFrameworkNGDataContext>();
            _dc.DeleteOnSubmit(this);
            return;
        }
        /// <summary>
        /// thTo is passed through to the base historical delete, and the object is still queued for
        /// deletion on the same data context.
        /// </summary>
        public override void DeleteHistorical(DateTime thTo) {
            base.DeleteHistoricalInternal(thTo);
            WeltetraWSFrameworkNGDataContext _dc = GetDataContext<WeltetraWSFrameworkNGDataContext>();
            _dc.DeleteOnSubmit(this);
            return;
        }

        /// <summary>
        /// The update methods only call the base class and, unlike insert and delete, do not
        /// register the object with the data context.
        /// </summary>
        public override void Update() {
            base.UpdateInternal();
            return;
        }
        public override void UpdateRevision() {
            base.UpdateRevisionInternal();
            return;
        }
        /// <summary>
        /// thWhen is handed to the base revision logic unchanged.
        /// </summary>
        public override void UpdateRevision(DateTime thWhen) {
            base.UpdateRevisionInternal(thWhen);
            return;
        }
        public override void UpdateChange() {
            base.UpdateChangeInternal();
            return;
        }
        public override void UpdateChange(DateTime thWhen) {
            base.UpdateChangeInternal(thWhen);
            return;
        }
        /// <summary>
        /// The base insert logic runs first and the object is then queued with InsertOnSubmit.
        /// </summary>
        public override void Insert() {
            base.InsertInternal();
            WeltetraWSFrameworkNGDataContext _dc = GetDataContext<WeltetraWSFrameworkNGDataContext>();
            _dc.InsertOnSubmit(this);
            return;
        }
        public override void InsertHistorical() {
            base.InsertHistoricalInternal();
            WeltetraWSFrameworkNGDataContext _dc = GetDataContext<WeltetraWSFrameworkNGDataContext>();
            _dc.InsertOnSubmit(this);
            return;
        }
        /// <summary>
        /// thFrom may be null; how a null value is handled is left to the base
        /// InsertHistoricalInternal.
        /// </summary>
        public override void InsertHistorical(Nullable<DateTime> thFrom) {
            base.InsertHistoricalInternal(thFrom);
            WeltetraWSFrameworkNGDataContext _dc = GetDataContext<WeltetraWSFrameworkNGDataContext>();
            _dc.InsertOnSubmit(this);
            return;
        }
        public override void InsertHistorical(Nullable<DateTime> thFrom, Nullable<DateTime> thTo) {
            base.InsertHistoricalInternal(thFrom, thTo);
            WeltetraWSFrameworkNGDataContext _dc = GetDataContext<WeltetraWSFrameworkNGDataContext>();
            _dc.InsertOnSubmit(this);
            return;
        }
        /// <summary>
        /// Runs the base Persist first, then gets the data context through the transaction context
        /// instead of calling GetDataContext directly, and writes the row according to UpdateMode.
        /// </summary>
        public override void Persist() {
            base.Persist();
            WeltetraWSFrameworkNGDataContext _dc = GetTransactionContext().GetDataContext<WeltetraWSFrameworkNGDataContext>();
            // Insert, Update and Delete each map to one data context call; any other UpdateMode
            // value matches no case, so nothing is written.
            switch (UpdateMode) {
                case UpdateModeEnum.Insert:
                    _dc.InsertTPrincipalAAM(this);
                    break;
                case UpdateModeEnum.Update:
                    _dc.UpdateTPrincipalAAM(this);
                    break;
                case UpdateModeEnum.Delete:
                    _dc.DeleteTPrincipalAAM(this);
                    break;
            }
            return;
        }

        /// <summary>
        /// A pattern that is not a TPrincipalAAM reaches SelectInternal as null, and the result
        /// comes back only if it is an IList&lt;TResult&gt;, otherwise null.
        /// </summary>
        public override IList<TResult> Select<TResult>(TResult pattern) {
            return SelectInternal((pattern as TPrincipalAAM)) as IList<TResult>;
        }
        /// <summary>
        /// Reads SCUDOperation from this object but queries with the pattern argument, so the
        /// caller's operation setting and the pattern can be different objects.
        /// </summary>
        public IList<TPrincipalAAM> SelectInternal(TPrincipalAAM pattern) {
            WeltetraWSFrameworkNGDataContext _dc = GetDataContext<WeltetraWSFrameworkNGDataContext>();
            // Select, SelectCurrent, SelectSortedAsc, SelectUnsorted, SelectVersions and History
            // all lead to the same call with the same pattern, so these cases only decide whether
            // the call is allowed at all.
            switch (SCUDOperation) {
                case global::Weltetra.WSFramework.Interface.Entity.CUDOperationsEnum.Select:
                    return _dc.callSgTPrincipalSAAM(pattern);
                case global::Weltetra.WSFramework.Interface.Entity.CUDOperationsEnum.SelectCurrent:
                    return _dc.callSgTPrincipalSAAM(pattern);
                case global::Weltetra.WSFramework.Interface.Entity.CUDOperationsEnum.SelectSortedAsc:
                    return _dc.callSgTPrincipalSAAM(pattern);
                case global::Weltetra.WSFramework.Interface.Entity.CUDOperationsEnum.SelectUnsorted:
                    return _dc.callSgTPrincipalSAAM(pattern);
                case global::Weltetra.WSFramework.Interface.Entity.CUDOperationsEnum.SelectVersions:
                    return _dc.callSgTPrincipalSAAM(pattern);
                case global::Weltetra.WSFramework.Interface.Entity.CUDOperationsEnum.History:
                    return _dc.callSgTPrincipalSAAM(pattern);
                default:
                    // Any other operation throws; for an operation named X the message reads
                    // "Operation X is forbidden on TPrincipalAAM".
                    throw new InvalidOperationException(("Operation "
                                    + (SCUDOperation + " is forbidden on TPrincipalAAM")));
            }
        }
    }
}
