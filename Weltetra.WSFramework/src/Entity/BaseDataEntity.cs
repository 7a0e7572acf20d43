using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using Weltetra.WSFramework.Interface;
using Weltetra.WSFramework.Interface.Entity;

namespace Weltetra.WSFramework.Entity
{
    /// <summary>
    /// Base of the generated data entities. It holds the key columns (Id, Sid, Iid), maps the
    /// CUD operations to the transaction scope and runs the selects through the entity's own
    /// Select&lt;TResult&gt;, which calls the stored procedure for its SCUDOperation.
    /// </summary>
    [Serializable]
    public abstract class BaseDataEntity : CommonDataEntity
    {
        /// <summary>
        /// Stored state of the entity, loaded by SelectByEntityIdInternal.
        /// </summary>
        protected CommonDataEntity _instanceOld;

        private int? _Id;
        private long? _Sid;
        private long? _Iid;

        #region Key columns

        public bool IdSpecified { get; set; }
        public bool IdEmpty { get { return !IdSpecified || _Id == null; } }
        /// <summary>
        /// Entity key, shared by all versions of a record. Generated entities expose it under
        /// their own column name.
        /// </summary>
        public int? Id
        {
            get { return _Id; }
            set { _Id = value; IdSpecified = true; }
        }

        public bool SidSpecified { get; set; }
        public bool SidEmpty { get { return !SidSpecified || _Sid == null; } }
        /// <summary>
        /// 64-bit surrogate key of the record.
        /// </summary>
        public long? Sid
        {
            get { return _Sid; }
            set { _Sid = value; SidSpecified = true; }
        }

        public bool IidSpecified { get; set; }
        public bool IidEmpty { get { return !IidSpecified || _Iid == null; } }
        /// <summary>
        /// Instance id of the stored row, returned by the M procedures.
        /// </summary>
        public long? Iid
        {
            get { return _Iid; }
            set { _Iid = value; IidSpecified = true; }
        }

        /// <summary>
        /// The key as a string, e.g. "12" for Id 12; null while Id is empty. The enum cache indexes
        /// and looks up entities by it.
        /// </summary>
        public override string Pk
        {
            get { return IdEmpty ? null : Id.Value.ToString(); }
            set { Id = value == null ? (int?)null : int.Parse(value); }
        }

        public override object PrimaryKey
        {
            get { return IdEmpty ? null : (object)Id.Value; }
            set { Id = value == null ? (int?)null : System.Convert.ToInt32(value); }
        }

        #endregion

        /// <summary>
        /// Returns the stored state loaded by SelectByEntityIdInternal, or null.
        /// </summary>
        public CommonDataEntity GetInstanceOld()
        {
            return _instanceOld;
        }

        #region CUD

        /// <summary>
        /// Queues the entity for insert under the given operation.
        /// </summary>
        protected void AttachInsert(CUDOperationsEnum operation)
        {
            SCUDOperation = operation;
            base.InsertInternal();
        }

        /// <summary>
        /// Queues the entity for update under the given operation.
        /// </summary>
        protected void AttachUpdate(CUDOperationsEnum operation)
        {
            SCUDOperation = operation;
            base.UpdateInternal();
        }

        /// <summary>
        /// Queues the entity for delete under the given operation.
        /// </summary>
        protected void AttachDelete(CUDOperationsEnum operation)
        {
            SCUDOperation = operation;
            base.DeleteInternal();
        }

        public override void Insert()
        {
            InsertInternal();
        }

        public override void Update()
        {
            UpdateInternal();
        }

        public override void Delete()
        {
            DeleteInternal();
        }

        protected override void InsertInternal()
        {
            AttachInsert(CUDOperationsEnum.Insert);
        }

        protected override void UpdateInternal()
        {
            AttachUpdate(CUDOperationsEnum.Update);
        }

        protected override void DeleteInternal()
        {
            AttachDelete(CUDOperationsEnum.Delete);
        }

        #endregion

        #region Select

        /// <summary>
        /// Selects the stored state of this entity by its Id and keeps it as the old instance.
        /// Returns null when nothing is stored.
        /// </summary>
        public override TResult SelectByEntityIdInternal<TResult>()
        {
            TResult pattern = new TResult();
            BaseDataEntity entity = (BaseDataEntity)(object)pattern;
            entity.Id = Id;
            entity.SCUDOperation = CUDOperationsEnum.SelectByEntityId;
            TResult result = FirstOrNull(entity.Select(pattern));
            _instanceOld = result as CommonDataEntity;
            return result;
        }

        /// <summary>
        /// The lock and historical modes apply to historical entities only; see
        /// HistoricalDataEntity.
        /// </summary>
        public override IList<TResult> Select<TResult>(TResult pattern, SelectLockModeEnum lockMode, SelectHistoricalModeEnum selectMode)
        {
            return Select(pattern);
        }

        /// <summary>
        /// Selects by this entity's specified properties with the Select operation.
        /// </summary>
        public override IEnumerable Select()
        {
            SCUDOperation = CUDOperationsEnum.Select;
            MethodInfo select = typeof(CommonDataEntityBase).GetMethods()
                .First(m => m.Name == "Select" && m.IsGenericMethodDefinition && m.GetParameters().Length == 1)
                .MakeGenericMethod(GetType());
            try
            {
                return (IEnumerable)select.Invoke(this, new object[] { this });
            }
            catch (TargetInvocationException ex)
            {
                ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                throw;
            }
        }

        /// <summary>
        /// The only item of the list, null for an empty or null list; more items throw.
        /// </summary>
        protected static T FirstOrNull<T>(IList<T> list) where T : class, ICommonDataEntityBase, new()
        {
            AssertAtMostOne(list);
            return list == null || list.Count == 0 ? null : list[0];
        }

        #endregion
    }
}
