/*
 * Unit of work on top of a new System.Transactions scope. Each scope pushes itself on the
 * per-context stack when built and pops the top in Dispose, so nested scopes must be disposed
 * innermost first. Entities are collected in a cache keyed by version and type plus a separate
 * insert list; SubmitChanges orders them with EntityComparer and PartialOrdering, copies parent
 * keys into foreign keys and persists each one. Dispose commits only if Complete was called, after
 * disposing the data contexts it holds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using Weltetra.WSFramework.Attributes;
using Weltetra.WSFramework.Interface;
using Weltetra.WSFramework.Interface.Entity;
using Weltetra.WSFramework.Entity;
using Weltetra.WSFramework.IoC;
using System.Reflection;

namespace Weltetra.WSFramework.Transaction
{
    public class WSTransactionScope : IWSTransactionScope
    {
        protected TransactionScope _tranScope;
        protected bool _complete;

        /// <summary>
        /// Created on first use by DataContextStorage; holds one data context per context type.
        /// </summary>
        protected Dictionary<Type, IWSDataContext> _dataContextStorage;

        /// <summary>
        /// Chains to the internal constructor first, which pushes this scope on the stack, then
        /// always starts a new transaction; a null timeout keeps the TransactionScope default.
        /// </summary>
        public WSTransactionScope(TimeSpan? timeout)
            : this(false)
        {
            if (!timeout.HasValue)
            {
                _tranScope = new TransactionScope(TransactionScopeOption.RequiresNew);
            }
            else
            {
                _tranScope = new TransactionScope(TransactionScopeOption.RequiresNew, timeout.Value);
            }
        }

        public WSTransactionScope()
            : this(null)
        {
        }

        /// <summary>
        /// Instance field initializers run before any constructor body, so metadata service and
        /// caches are ready when the scope is pushed.
        /// </summary>
        protected IWSMetaInfoCacheService metaSvc = ComponentRegistryStorage.Instance.GetService<IWSMetaInfoCacheService>();
        
        /// <summary>
        /// Entities attached for saving, keyed by GetDataEntityKey; SubmitChanges reads it but
        /// never clears it.
        /// </summary>
        protected Dictionary<string, ICommonDataEntityBase> _dataEntityCache = new Dictionary<string, ICommonDataEntityBase>();
        /// <summary>
        /// Entities queued for insert; emptied at the start of each SubmitChanges.
        /// </summary>
        protected List<ICommonDataEntityBase> _dataEntityInsertCache = new List<ICommonDataEntityBase>();
        /// <summary>
        /// Types whose cached enums are released after the next SubmitChanges; a set, so repeated
        /// requests notify once.
        /// </summary>
        protected HashSet<Type> _notifyReleaseCache = new HashSet<Type>();
        
        /// <summary>
        /// Only registers the scope; called alone it creates no TransactionScope, and Dispose then
        /// skips the commit step.
        /// </summary>
        internal WSTransactionScope(bool externalTransactionScope)
        {
            var ctx = WSTransactionContext.GetTransactionContextInternal();
            ctx.TransactionScopes.Push(this);
        }

        /// <summary>
        /// For example an entity with Version 3 of type Shop.Order gets "3#Shop.Order"; two
        /// entities of one type with equal Version share a key.
        /// </summary>
        public String GetDataEntityKey(ICommonDataEntityBase entity)
        {
            return entity.Version + "#" + entity.GetType().FullName;
        }

        /// <summary>
        /// Only records the decision; the commit happens in Dispose.
        /// </summary>
        public void Complete()
        {
            _complete = true;
        }

        public void AttachInternal(ICommonDataEntityBase entity)
        {
            // Add entity to cache used for SubmitChanges
            // Key format version#type
            var key = GetDataEntityKey(entity);
            // A later entity with the same key is ignored, so the first one attached stays.
            if (!DataEntityCache.ContainsKey(key))
            {
                DataEntityCache.Add(key, entity);
            }
        }

        public bool IsAttached(ICommonDataEntityBase entity)
        {
            return DataEntityCache.ContainsKey(GetDataEntityKey(entity));
        }

        public IDictionary<string, ICommonDataEntityBase> DataEntityCache
        {
            get { return _dataEntityCache; }
        }

        internal void AtachInsertInternal(ICommonDataEntityBase entity)
        {
            _dataEntityInsertCache.Add(entity);
        }

        /// <summary>
        /// Data contexts are disposed first so their connections close; then the TransactionScope
        /// is completed if Complete was called and disposed, which rolls back otherwise. Pop
        /// removes whichever scope is on top of the stack.
        /// </summary>
        public void Dispose()
        {
            foreach (IWSDataContext ctx in this.DataContextStorage.Values)
            {
                ctx.Dispose ();
            }
            DataContextStorage.Clear();
                       
            if (_tranScope != null)
            {
                if (_complete)
                {
                    _tranScope.Complete();
                }
                _tranScope.Dispose();
            }

            var ctx2 = WSTransactionContext.GetTransactionContextInternal();
            ctx2.TransactionScopes.Pop();
            

        }

        public IDictionary<System.Type, IWSDataContext> DataContextStorage
        {
            get
            {
                if (_dataContextStorage == null)
                {
                    _dataContextStorage = new Dictionary<System.Type, IWSDataContext>();
                }

                return _dataContextStorage;
            }

        }

        public void NotifyReleaseCache(Type syncPointType)
        {
            _notifyReleaseCache.Add(syncPointType);
        }

        /// <summary>
        /// Returns the scope's single instance of T, creating it with new T() on the first request.
        /// </summary>
        public T GetDataContext<T>() where T:IWSDataContext, new()
        {
            IWSDataContext dcBase;
            if (DataContextStorage.TryGetValue(typeof(T), out dcBase))
            {
                return (T) dcBase;
            }
            T dc = new T();

            DataContextStorage.Add(typeof(T), dc);

            return dc;
            
        }

        /// <summary>
        /// For each foreign-key property whose ReferenceProperty holds a parent object, copies the
        /// parent's PrimaryKey into the property named like the metadata entry; a null reference
        /// leaves the key as it was. The result is false in every case.
        /// </summary>
        protected bool SyncForeignKeys(CommonDataEntityBase child)
        {
            var tmi = metaSvc.GetMetaInfo(child.GetType());

            foreach (var pmi in tmi.Properties)
            {
                var fkAttr = pmi.GetAttribute<DbForeignKeyAttribute>(null);
                if (fkAttr != null)
                {
                    if (fkAttr.ReferenceProperty != null)
                    {
                        var pi = child.GetType().GetProperty(fkAttr.ReferenceProperty);
                        if (pi != null)
                        {
                            var val = pi.GetValue(child, null);
                            if (val != null)
                            {
                                var parent = (CommonDataEntityBase)val;
                                var parentPK = parent.PrimaryKey;
                                var fkProp =  child.GetType().GetProperty(pmi.Name);
                                fkProp.SetValue(child, parentPK, null);
                            }
                        }
                    }                            
                }
            }

            return false;
        }

        // Save entities in cache
        public void SubmitChanges()
        {
            // Takes over the insert queue and clears it, so inserts queued later wait for the next
            // call; cached entities join unless their mode is Select.
            List<ICommonDataEntityBase> nodeList = new List<ICommonDataEntityBase>(_dataEntityInsertCache);
            _dataEntityInsertCache.Clear();
                       

            // Accept only for_insert, for_update, for_delete items
            foreach (CommonDataEntityBase node in _dataEntityCache.Values)
            {
                // The foreach casts each cached value to CommonDataEntityBase, so cached entities
                // must derive from it.
                if (node.GetMode() != SCUDOperationModeEnum.Select)
                {
                    nodeList.Add(node);
                }
            }

            // Sort by partial order
            var comparer = new EntityComparer();

            // With EntityComparer, modes decide first and then parents precede the children that
            // reference them.
            var ordering = new PartialOrdering<ICommonDataEntityBase>(comparer);
            var orderedModifications = ordering.Sort(nodeList);

            foreach (CommonDataEntityBase entity in orderedModifications)
            {
                // Parents sort ahead, so a parent's Persist has already run when its key is copied
                // here.
                this.SyncForeignKeys(entity);
                entity.Persist();
            }

            if (_notifyReleaseCache.Count > 0)
            {
                // Each recorded type is passed to the enum cache service once, and the set is
                // cleared afterwards.
                var enumSvc = ComponentRegistryStorage.Instance.GetService<IWSEnumCacheService>();
                foreach (var st in this._notifyReleaseCache)
                {
                    enumSvc.NotifyReleaseCache(st);
                }
                _notifyReleaseCache.Clear();
            }
        }
    }
}
