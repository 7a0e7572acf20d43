/*
 * Defines the base classes for generated entities, layered as CommonEntity, then
 * CommonDataEntityBase, then CommonDataEntity. CommonEntity reads the transaction id and call id
 * from the current transaction context. It also validates the attribute-driven constraints found
 * in meta info from the registered IWSMetaInfoCacheService, and checks required properties.
 * CommonDataEntityBase adds the key, version and delete flag, and turns the chosen CUD operation
 * into an update mode. CommonDataEntity adds CRUD hooks that keep one instance per key in the
 * transaction scope's data entity cache and notify cache release for cached types, plus helpers
 * that check how many rows a select returned.
 */
using System;
using System.Reflection;
using Weltetra.WSFramework.Attributes;
using Weltetra.WSFramework.Exceptions;
using Weltetra.WSFramework.Exceptions.Properties.WSApplicationError;
using Weltetra.WSFramework.Exceptions.Properties.WSInfrastructureError;
using Weltetra.WSFramework.Interface;
using Weltetra.WSFramework.Interface.Entity;
using Weltetra.WSFramework.IoC;
using Weltetra.WSFramework.Transaction;
using System.Collections.Generic;
using System.Collections;

namespace Weltetra.WSFramework.Entity
{
    /// <summary>
    /// Common generated class for all types of entity. A meta class, so procedure results read
    /// into entities (e.g. Components.Weltetra.WSFramework.NG.DataClasses's TGetBlobSST, TTicketInfoSST) have meta info.
    /// </summary>
    [Serializable]
    public abstract class CommonEntity : CommonEntityBase, ICommonEntity, IMetaClass
    {
        /// <summary>
        /// InstancePath Property
        /// </summary>
        public virtual String InstancePath { get; set; }
        /// <summary>
        /// Each get reads the id from the current transaction context rather than from stored
        /// state, and the empty setter discards any assigned value.
        /// </summary>
        public virtual long? Tid { get { return GetTransactionContext().TransactionId; } set { } }
        /// <summary>
        /// Always reports the id as specified, and the setter ignores input, so the flag cannot be
        /// switched off per instance.
        /// </summary>
        public virtual bool TidSpecified { get { return true; } set { } }
        /// <summary>
        /// True only when the current transaction context has no transaction id.
        /// </summary>
        public virtual bool TidEmpty { get { return !Tid.HasValue; } }
        public virtual String SvCallid { get { return GetTransactionContext().CallId; } set { } }
        public virtual bool SvCallidSpecified { get { return true; } set { } }
        /// <summary>
        /// Only a null call id counts as empty.
        /// </summary>
        public virtual bool SvCallidEmpty { get { return SvCallid == null; } }

        /// <summary>
        /// Empty hook that does nothing unless a subclass overrides it.
        /// </summary>
        public virtual void EvaluateContextSecurityRoles()
        {
        }

        /// <summary>
        /// Obecný check constraints
        /// </summary>
        public void CheckConstraintsBase()
        {
            // The transaction is fetched once before the loop because the CheckNow rule compares
            // values against its TransactionTime. Meta info is looked up for the runtime type, so
            // attributes declared on the concrete subclass apply.
            var transaction = GetTransactionContext();
            var metaInfoService = ComponentRegistryStorage.Instance.GetService<IWSMetaInfoCacheService>();
            var entityMetaInfo = metaInfoService.GetMetaInfo(GetType());

            // Each property is tested against every attribute kind in turn. The first violation
            // throws, so later rules and later properties are not checked.
            foreach (var propertyMetaInfo in entityMetaInfo.Properties)
            {
                // CheckToday compares only the date part with the local DateTime.Today: a value
                // later today passes, a value on tomorrow's date fails. Null and non-DateTime
                // values are skipped.
                var checkToday = propertyMetaInfo.GetAttribute<CheckTodayAttribute>(null);
                if (checkToday != null)
                {
                    var instanceValue = GetPropertyValue(propertyMetaInfo.Name);
                    if (instanceValue != null &&
                        instanceValue is DateTime &&
                        ((DateTime)instanceValue).Date > DateTime.Today)
                    {
                        throw new WSApplicationException(
                            typeof(ErrCheckTodayException), this,
                            new[] { GetInterfaceFromProperty(propertyMetaInfo.Name) },
                            new[] { propertyMetaInfo.Name });
                    }
                }

                // CheckNow compares the full timestamp with the transaction time, not the system
                // clock, and reports the same ErrCheckTodayException as CheckToday.
                var checkNow = propertyMetaInfo.GetAttribute<CheckNowAttribute>(null);
                if (checkNow != null)
                {
                    var instanceValue = GetPropertyValue(propertyMetaInfo.Name);
                    if (instanceValue != null &&
                        instanceValue is DateTime &&
                        ((DateTime)instanceValue) > transaction.TransactionTime)
                    {
                        throw new WSApplicationException(
                            typeof(ErrCheckTodayException), this,
                            new[] { GetInterfaceFromProperty(propertyMetaInfo.Name) },
                            new[] { propertyMetaInfo.Name });
                    }
                }

                // DtToProperty names a property interface, which is mapped to this entity's
                // matching property before its value is read. The rule passes when either value is
                // null, and fails only when the first date is later than the second, so equal
                // dates pass.
                var checkDateLessOrEqualThan = propertyMetaInfo.GetAttribute<CheckDateLessOrEqualThanAttribute>(null);
                if (checkDateLessOrEqualThan != null)
                {
                    var instanceValue = GetPropertyValue(propertyMetaInfo.Name);
                    PropertyInfo propertyToInfo = GetPropertyFromPropertyInterface(checkDateLessOrEqualThan.DtToProperty);
                    var instanceValueTo = GetPropertyValue(propertyToInfo.Name);

                    // A boxed DateTime? that has a value boxes as a plain DateTime, so these type
                    // tests accept any DateTime value.
                    if (instanceValue != null && instanceValue is DateTime? && instanceValueTo != null && instanceValueTo is DateTime? && (DateTime)instanceValue > (DateTime)instanceValueTo)
                    {
                        throw new WSApplicationException(
                            typeof(ErrCheckDateLessOrEqualThanException), this,
                            new[] { GetInterfaceFromProperty(propertyMetaInfo.Name), checkDateLessOrEqualThan.DtToProperty },
                            new[] { propertyMetaInfo.Name, propertyToInfo.Name });
                    }
                }

                // Strict variant of the rule above: the comparison uses >=, so equal dates also
                // fail.
                var checkDateLessThan = propertyMetaInfo.GetAttribute<CheckDateLessThanAttribute>(null);
                if (checkDateLessThan != null)
                {
                    var instanceValue = GetPropertyValue(propertyMetaInfo.Name);
                    PropertyInfo propertyToInfo = GetPropertyFromPropertyInterface(checkDateLessThan.DtToProperty);
                    var instanceValueTo = GetPropertyValue(propertyToInfo.Name);

                    if (instanceValue != null && instanceValue is DateTime? && instanceValueTo != null && instanceValueTo is DateTime? && (DateTime)instanceValue >= (DateTime)instanceValueTo)
                    {
                        throw new WSApplicationException(
                            typeof(ErrCheckDateLessThanException), this,
                            new[] { GetInterfaceFromProperty(propertyMetaInfo.Name), checkDateLessThan.DtToProperty },
                            new[] { propertyMetaInfo.Name, propertyToInfo.Name });
                    }
                }

                // The range is inclusive at both ends: with From 1 and To 10, the values 1 and 10
                // pass, while 0 and 11 throw. The error carries both bounds as text.
                var integerRange = propertyMetaInfo.GetAttribute<IntegerRangeAttribute>(null);
                if (integerRange != null)
                {
                    var instanceValue = GetPropertyValue(propertyMetaInfo.Name);
                    if (instanceValue != null)
                    {
                        // Only int, short and long values are widened to long and checked. Other
                        // numeric types, such as decimal or byte, skip the range check.
                        if (instanceValue is int? || instanceValue is short? || instanceValue is long?)
                        {
                            var longValue = System.Convert.ToInt64(instanceValue);
                            if (longValue < (integerRange.From) || longValue > (integerRange.To))
                            {
                                throw new WSApplicationException(
                                typeof(ErrIntegerRangeException), this,
                                new[] { GetInterfaceFromProperty(propertyMetaInfo.Name) },
                                new[] { propertyMetaInfo.Name, integerRange.From.ToString(), integerRange.To.ToString() });
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Metoda overi zadanie obsahuju povinne polozky pri ukladani entity. Pouziva sa vo WSFramework.
        /// </summary>
        /// <param name="propertyInterfaces"></param>
        public void CheckRequiredProperties(IEnumerable<Type> propertyInterfaces)
        {
            // For each interface, every property it declares must be non-null on this entity, and
            // values are read by property name. Type.GetProperties on an interface returns only
            // that interface's own members, not those of interfaces it extends.
            foreach (var propInterface in propertyInterfaces)
            {
                var propertyInfos = propInterface.GetProperties();

                object asserted;
                foreach (var propInfo in propertyInfos)
                {
                    asserted = GetPropertyValue(propInfo.Name);
                    if (asserted == null)
                    {
                        // The first null aborts the check, and the error reports only the property
                        // name.
                        throw new WSInfrastructureException(typeof(ErrRequiredPropertyIsNull), propInfo.Name);
                    }
                }
            }
        }

        /// <summary>
        /// Metoda overi zadanie obsahuju povinne polozky pri ukladani entity. Pouziva sa vo WSFramework.
        /// </summary>
        /// <param name="propertyInterfaces"></param>
        /// 
        public static void CheckRequiredProperties(IEnumerable source, IEnumerable<Type> propertyInterfaces)
        {
            // The foreach cast throws InvalidCastException for any element that is not a
            // CommonEntity. Items are checked in order until the first failure.
            foreach (CommonEntity item in source)
            {
                item.CheckRequiredProperties(propertyInterfaces);
            }
        }

        /// <summary>
        /// Metoda sa zavola v ramci WSCreate pred vykonanim SQL Insert. V tejto metode implementujtre custom check constraint.
        /// </summary>
        public virtual void BeforeCreate()
        {
        }

        /// <summary>
        /// Metoda sa zavola v ramci WSUpdate pred vykonanim SQL Update. V tejto metode implementujtre custom check constraint.
        /// </summary>
        public virtual void BeforeUpdate()
        {
        }
    }

    /// <summary>
    /// Adds the persistence identity (Pk, PrimaryKey), a version and a delete flag, and stores the
    /// CUD operation that UpdateMode interprets.
    /// </summary>
    public abstract class CommonDataEntityBase : CommonEntity, ICommonDataEntityBase
    {
        public abstract IList<TResult> Select<TResult>(TResult pattern) where TResult : class, ICommonDataEntityBase, new();
        public abstract IEnumerable Select();
        public abstract String Pk { get; set; }
        public abstract Object PrimaryKey { get; set; }
        public abstract String GetVersionPrefix();

        public virtual void Attach()
        {
        }

        public virtual void Persist()
        {
        }

        /// <summary>
        /// Version is an alias of Pk, so setting Version replaces Pk.
        /// </summary>
        public virtual String Version { get { return Pk; } set { Pk = value; } }

        public virtual bool? DeleteFlag { get; set; }
        public virtual bool DeleteFlagSpecified { get { return true; } set { } }
        /// <summary>
        /// Always false, even when the nullable DeleteFlag holds no value.
        /// </summary>
        public virtual bool DeleteFlagEmpty { get { return false; } }

        public CUDOperationsEnum SCUDOperation { get; set; }

        /// <summary>
        /// Groups operations into Delete, Insert and Update modes. Any value not listed here,
        /// including SCUD, falls to Select.
        /// </summary>
        public SCUDOperationModeEnum GetMode()
        {
            switch (SCUDOperation)
            {
                case CUDOperationsEnum.Delete:
                case CUDOperationsEnum.DeletePermanent:
                case CUDOperationsEnum.DeleteHistorical:
                    return SCUDOperationModeEnum.Delete;
                case CUDOperationsEnum.Insert:
                case CUDOperationsEnum.InsertHistorical:
                    return SCUDOperationModeEnum.Insert;
                case CUDOperationsEnum.Update:
                case CUDOperationsEnum.UpdateRevision:
                case CUDOperationsEnum.UpdateRevisionAndInterval:
                case CUDOperationsEnum.UpdateChange:
                    return SCUDOperationModeEnum.Update;
                default:
                    return SCUDOperationModeEnum.Select;
            }
        }

        public virtual UpdateModeEnum UpdateMode
        {
            get
            {
                // SCUD derives the mode from the data. A true DeleteFlag gives Delete, even when
                // the key is null, because the flag is checked first. Otherwise a null PrimaryKey
                // gives Insert, and anything else gives Update.
                if (SCUDOperation == CUDOperationsEnum.SCUD)
                {
                    if (DeleteFlag.HasValue)
                    {
                        if (DeleteFlag.Value)
                            return UpdateModeEnum.Delete;
                    }
                    if (PrimaryKey == null)
                        return UpdateModeEnum.Insert;

                    return UpdateModeEnum.Update;
                }
                // For operations other than SCUD, a Select mode throws NotImplementedException, so
                // UpdateMode is only valid for entities being written.
                switch (GetMode())
                {
                    case SCUDOperationModeEnum.Insert:
                        return UpdateModeEnum.Insert;
                    case SCUDOperationModeEnum.Update:
                        return UpdateModeEnum.Update;
                    case SCUDOperationModeEnum.Delete:
                        return UpdateModeEnum.Delete;
                    default:
                        throw new NotImplementedException("Invalid update mode");
                }
            }
        }

        /// <summary>
        /// Uses reflection to call a public parameterless SelectByEntityId on each entity whose
        /// type declares one; entities without it are skipped. GetMethod throws
        /// AmbiguousMatchException if the name is overloaded.
        /// </summary>
        public static void SelectEntitiesById(IList<IStaleUpdateEntityOperation> entityList)
        {
            foreach (IStaleUpdateEntityOperation entity in entityList)
            {
                MethodInfo method = entity.GetType().GetMethod("SelectByEntityId");
                if (method != null)
                {
                    method.Invoke(entity, null);
                }
            }
        }
    }

    /// <summary>
    /// Common generated class for entity represents database entity
    /// </summary>
    public abstract class CommonDataEntity : CommonDataEntityBase, ICommonDataEntity
    {
        /// <summary>
        /// Typed reload of this entity by its id, implemented by generated subclasses.
        /// </summary>
        public abstract TResult SelectByEntityIdInternal<TResult>() where TResult : class, ICommonDataEntityBase, new();
        public abstract IList<TResult> Select<TResult>(TResult pattern, SelectLockModeEnum lockMode, SelectHistoricalModeEnum selectMode) where TResult : class, ICommonDataEntityBase, new();

        /// <summary>
        /// Empty method: it adds nothing to any cache.
        /// </summary>
        public void AddToCache()
        {
        }


        /// <summary>
        /// Overi moze sa entita releasnut do cache
        /// </summary>
        protected void CheckReleaseCache()
        {
            // Release only happens when the type's meta info carries a CachedAttribute whose Value
            // is true.
            var type = GetType();
            var metaInfoService = ComponentRegistryStorage.Instance.GetService<IWSMetaInfoCacheService>();
            var entityMetaInfo = metaInfoService.GetMetaInfo(type);

            var cacheable = entityMetaInfo.GetAttribute<CachedAttribute>(null);
            if (cacheable != null && cacheable.Value)
            {
                // The business interface from the primary business interface attribute, not the
                // entity type, is what the transaction scope is told to release.
                var bussinessInterfaceAttribute = GetPrimaryBusinessInterfaceAttribute(entityMetaInfo);
                WSTransactionContext.GetTransactionContextInternal().TransactionScope.
                    NotifyReleaseCache(bussinessInterfaceAttribute.BusinessInterface);
            }
        }

        #region CRUD OPERATION

        /// <summary>
        /// Implementuje INSERT operaciu entity.
        /// </summary>
        public virtual void Insert()
        {
            // Public CRUD entry points throw InvalidOperationException unless a generated subclass
            // overrides them.
            throw new System.InvalidOperationException();
        }

        /// <summary>
        /// Implementuje UPDATE operaciu entity.
        /// </summary>
        public virtual void Update()
        {
            throw new System.InvalidOperationException();
        }

        /// <summary>
        /// Implementuje DELETE operaciu entity.
        /// </summary>
        public virtual void Delete()
        {
            throw new System.InvalidOperationException();
        }

        /// <summary>
        /// Keeps a single instance per key in the transaction scope's DataEntityCache. If another
        /// instance is cached under this entity's key, this entity's state is copied into it so
        /// that holders of the cached object see the change. If no instance is cached, this
        /// instance is stored. The key is derived from the entity, so a null PrimaryKey is rejected
        /// first.
        /// </summary>
        private void SyncEntityWithCache()
        {
            if (PrimaryKey == null)
            {
                throw new NotSupportedException("Primary key must be not null");
            }

            var transaction = WSTransactionContext.GetTransactionContextInternal();
            ICommonDataEntityBase cachedEntity;
            var cacheKey = transaction.TransactionScope.GetDataEntityKey(this);
            if (transaction.TransactionScope.DataEntityCache.TryGetValue(cacheKey, out cachedEntity))
            {
                // The reference check skips copying when this object already is the cached
                // instance.
                if (!ReferenceEquals(cachedEntity, this))
                {
                    CopyTo(cachedEntity);
                }
            }
            else
            {
                transaction.TransactionScope.DataEntityCache.Add(cacheKey, this);
            }
        }

        /// <summary>
        /// Vnutorna implementacia UPDATE operacie
        /// </summary>
        protected virtual void UpdateInternal()
        {
            // Update and delete only synchronise the cache here; overrides add the actual work.
            SyncEntityWithCache();
        }

        /// <summary>
        /// Vnutorna implementacia INSERT operacie
        /// </summary>
        protected virtual void InsertInternal()
        {
            // Inserts are attached to the transaction scope instead of synced into the cache.
            // SyncEntityWithCache throws on a null key, and a null key is what marks an insert in
            // UpdateMode.
            var transaction = WSTransactionContext.GetTransactionContextInternal();
            transaction.TransactionScope.AtachInsertInternal(this);
        }

        /// <summary>
        /// Vnutorna implementacia DELETE operacie
        /// </summary>
        protected virtual void DeleteInternal()
        {
            SyncEntityWithCache();
        }


        /// <summary>
        /// Metoda je volana v ramci WSInsert() po vytvoreni entit v DB. V metode je implmentovany BusinessInterface AfterInsert() ale nie pre nested entity
        /// </summary>
        public virtual void AfterInsert()
        {
            // All three After hooks only trigger cache release. An override that does not call the
            // base method no longer notifies the release.
            CheckReleaseCache();
        }

        /// <summary>
        /// Metoda je volana v ramci WSInsert() po vytvoreni entit v DB. V metode je implmentovany BusinessInterface AfterUpdate() ale nie pre nested entity
        /// </summary>
        public virtual void AfterUpdate()
        {
            CheckReleaseCache();
        }

        /// <summary>
        /// Metoda je volana v ramci WSInsert() po vytvoreni entit v DB. V metode je implmentovany BusinessInterface AfterDelete() ale nie pre nested entity
        /// </summary>
        public virtual void AfterDelete()
        {
            CheckReleaseCache();
        }

        #endregion

        #region Utility Methods

        /// <summary>
        /// Asserts that the parameter is not null.
        /// </summary>
        /// <param name="record"></param>
        /// <returns></returns>
        public static TResult AssertOne<TResult>(TResult record)
        {
            // Nothing constrains TResult, so for a value type the null test is always false and
            // the record is returned unchanged.
            if (record == null)
            {
                throw new WSInfrastructureException(typeof(ErrNoEntries), typeof(TResult).FullName);
            }
            return record;
        }

        /// <summary>
        /// Asserts that the parameter is not null and contains exactly one item.
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public static IList<TResult> AssertOne<TResult>(IList<TResult> list)
            where TResult : class, ICommonDataEntityBase, new()
        {
            // Both null and empty lists throw ErrNoEntries, and two or more items throw
            // ErrTooManyEntries. The same list is returned, not its single item.
            if (list == null || list.Count == 0)
            {
                throw new WSInfrastructureException(typeof(ErrNoEntries), typeof(TResult).FullName);
            }
            if (list.Count > 1)
            {
                throw new WSInfrastructureException(typeof(ErrTooManyEntries), typeof(TResult).FullName);
            }

            return list;
        }

        /// <summary>
        /// Asserts that the parameter is not null and contains 1...MANY items.
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public static IList<TResult> AssertAtLeastOne<TResult>(IList<TResult> list)
            where TResult : class, ICommonDataEntityBase, new()
        {
            // Any count of one or more passes, and the list is returned unchanged.
            if (list == null || list.Count == 0)
            {
                throw new WSInfrastructureException(typeof(ErrNoEntries), typeof(TResult).FullName);
            }

            return list;
        }

        /// <summary>
        /// Asserts that the parameter is null or contains 0...1 item.
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public static IList<TResult> AssertAtMostOne<TResult>(IList<TResult> list)
            where TResult : class, ICommonDataEntityBase, new()
        {
            // A null list passes and is returned as null. Counts of 0 or 1 pass.
            if (list != null && list.Count > 1)
            {
                throw new WSInfrastructureException(typeof(ErrTooManyEntries), typeof(TResult).FullName);
            }
            return list;
        }

        /// <summary>
        /// Asserts that the number of records in the list is between minRecords and maxRecords inclusively.
        /// </summary>
        /// <param name="list"></param>
        /// <param name="minRecords"></param>
        /// <param name="maxRecords"></param>
        /// <returns></returns>
        public static IList<TResult> AssertCardinality<TResult>(IList<TResult> list, int minRecords, int maxRecords)
            where TResult : class, ICommonDataEntityBase, new()
        {
            // A null list is accepted only when minRecords is 0. For example, with min 0 and max
            // 1, null is returned as is.
            if (list == null && minRecords == 0)
                return list;

            if (list == null && minRecords > 0)
            {
                throw new WSInfrastructureException(typeof(ErrNoEntries), typeof(TResult).FullName);
            }
            // Both bounds are inclusive: with min 1 and max 3, counts 1 to 3 pass, while 0 or 4
            // throw ErrCardinality, which carries the bounds, the type name and the actual count.
            if (list.Count < minRecords || list.Count > maxRecords)
            {
                throw new WSInfrastructureException(typeof(ErrCardinality),
                    minRecords.ToString(), maxRecords.ToString(), typeof(TResult).FullName, list.Count.ToString());
            }

            return list;
        }


        #endregion
    }
}
