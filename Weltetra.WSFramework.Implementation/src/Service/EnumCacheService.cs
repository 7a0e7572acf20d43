/*
 * Caches code-list entities in process and answers lookups by key, by column value, by pattern,
 * and by validity time among historical versions. StartService fills two static type maps from
 * registered components marked Cached. CheckCached resolves an interface or data entity type to
 * its map, and on a miss it loads all rows, either through the data entity's Select or through a
 * named provider, then stores them in _cache. The lookups then filter either the flat AllItems
 * list or the per-key version chunks. NotifyReleaseCache, ReleaseAll and OnSyncPointChange drop
 * cached tables locally and across the cluster. StartService must run before any lookup, because
 * CheckCached throws for every type missing from the maps.
 */
using Weltetra.WSFramework.Attributes;
using Weltetra.WSFramework.Entity;
using Weltetra.WSFramework.Exceptions;
using Weltetra.WSFramework.Exceptions.Properties;
using Weltetra.WSFramework.Exceptions.Properties.WSInfrastructureError;
using Weltetra.WSFramework.Interface;
using Weltetra.WSFramework.Interface.Entity;
using Weltetra.WSFramework.IoC;
using Weltetra.WSFramework.Transaction;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using Weltetra.Component.Interfaces;

namespace Weltetra.WSFramework.Service
{
    /// <summary>
    /// All cache state lives in static dictionaries guarded by one static lock, so every instance
    /// of this service shares the same maps and tables.
    /// </summary>
    [Component]
    public class EnumCacheService : IService, IWSEnumCacheService, IWSClusterSyncNotify
    {
        #region set get extenders
        /// <summary>
        /// For each property carrying LookupEnumValueAttribute, this reads the id from
        /// LookupProperty and puts it on the mapped key property of a fresh pattern of the mapped
        /// enum type. It then searches with that pattern and writes the ValueProperty of the first
        /// match into the attributed property. A null id or an empty result sets the property to
        /// null. An unspecified id leaves it unchanged.
        /// </summary>
        public void LookupEnumValues(WSEnumSearchMode mode, ICommonEntity entity)
        {
            var cacheServ = ComponentRegistryStorage.Instance.GetService<IWSMetaInfoCacheService>();
            var entityMetaInfo = cacheServ.GetMetaInfo(entity.GetType());
            foreach (var enumStringPropertyMI in entityMetaInfo.Properties)
            {
                var enumAttr = enumStringPropertyMI.GetAttribute<LookupEnumValueAttribute>(null);
                if (enumAttr != null)
                {
                    // Get the enum cache item
                    PropertyInfo enumIdProp = CommonEntityBase.GetPropertyFromPropertyInterface(enumAttr.LookupProperty);
                    // An unspecified id is skipped before any reflection on the concrete type, so
                    // the target property keeps whatever value it already had.
                    if (!CommonEntityBase.IsSpecified(entity, enumIdProp))
                        continue;
                    // if no value specified, skip it
                    // convert to local property
                    enumIdProp = entity.GetType().GetProperty(enumIdProp.Name);
                    object idVAl = enumIdProp.GetValue(entity, null);
                    PropertyInfo enumStringProp = entity.GetType().GetProperty(enumStringPropertyMI.Name);
                    if (idVAl == null)
                    {
                        // The id is set but null, so no search is made and the looked-up value is
                        // cleared.
                        enumStringProp.SetValue(entity, null, null);
                        continue; // enum value cannot be resolved
                    }
                    // Get the source interface mapping from value enum
                    var valueEnumMI = entityMetaInfo.GetPropertyMetaInfo(enumIdProp.Name);
                    // The id property must carry EnumMappingAttribute; it names the cached
                    // interface to search and the property on it that holds the id.
                    var mappingAttr = valueEnumMI.GetAttribute<EnumMappingAttribute>();
                    IWSEnumCacheEntity valueEnumPattern = CreatePatternInstance(mappingAttr.EnumInterface);
                    // convert to the local property name
                    PropertyInfo enumPKProperty = CommonEntityBase.GetPropertyFromPropertyInterface(mappingAttr.EnumProperty);
                    enumPKProperty = valueEnumPattern.GetType().GetProperty(enumPKProperty.Name);
                    // convert value and set
                    object convVal = CommonEntityBase.Convert(enumIdProp, enumPKProperty, idVAl);
                    enumPKProperty.SetValue(valueEnumPattern, convVal, null);
                    // The Type overload routes historical patterns to business-time selection and
                    // all other patterns to a plain filter, with mode ignored.
                    var returnedCacheData = GetDataByPattern(mode, mappingAttr.EnumInterface, valueEnumPattern);
                    if (returnedCacheData.Count == 0)
                    {
                        enumStringProp.SetValue(entity, null, null);
                        continue; // enum value cannot be resolved
                    }
                    // Only the first returned entity is used. For historical types each key gives
                    // at most one entity; for others, order follows the cache's AllItems.
                    foreach (IWSEnumCacheEntity enumEntity in returnedCacheData)
                    {
                        var enumValueProp = CommonEntityBase.GetPropertyFromPropertyInterface(enumAttr.ValueProperty);
                        enumValueProp = enumEntity.GetType().GetProperty(enumValueProp.Name);
                        object enumVal = enumValueProp.GetValue(enumEntity, null);
                        enumStringProp.SetValue(entity, enumVal, null);
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Because this goes through CheckCached, it accepts either the interface or the concrete
        /// data entity type, and it may trigger a cache load as a side effect. The concrete type
        /// needs a parameterless constructor.
        /// </summary>
        public IWSEnumCacheEntity CreatePatternInstance(Type enumType)
        {
            DataEntityMap map;
            CheckCached(enumType, out map);
            return (IWSEnumCacheEntity)Activator.CreateInstance(map.commonDataEntityType);
        }

        protected IList<T> GetHistoricalData<T>(WSEnumSearchMode mode, T pattern) where T : IWSEnumCacheEntity
        {
            // The transaction's business time is used as the reference point for choosing current,
            // past or future versions.
            var ctx = WSTransactionContext.GetTransactionContextInternal();
            return GetDataByPattern(mode, pattern, ctx.BusinessTime);
        }

        public IList<T> GetDataByPattern<T>(WSEnumSearchMode mode, T pattern, DateTime time) where T : IWSEnumCacheEntity
        {
            var result = new List<T>();
            // The pattern is cast to the historical interface, so a non-historical pattern throws
            // InvalidCastException here; null passes and matches every key.
            GetHistoricalDataInternal(mode, typeof(T), (IWSEnumCacheHistoricalEntity)pattern, time, result, false); return result;
        }

        protected IList<IWSEnumCacheEntity> GetHistoricalData(WSEnumSearchMode mode,
             Type intrType, IWSEnumCacheEntity pattern)
        {
            // This is the same business-time default as the generic overload, for callers that
            // only hold the Type.
            var ctx = WSTransactionContext.GetTransactionContextInternal();
            return GetDataByPattern(mode, intrType, pattern, ctx.BusinessTime);
        }

        /// <exception cref="WSInfrastructureException">thrown when cache not found for typ of given interface type</exception>
        protected void GetHistoricalDataInternal(WSEnumSearchMode mode, Type intrType,
            IWSEnumCacheHistoricalEntity pattern, DateTime time, IList result, bool cacheResult)
        {
            // The cached table is loaded first. For CustomProvider mode, the provider is then
            // queried with the pattern, and its rows replace the table for this call only. The
            // pattern's specified data columns are reduced to a name-value map, and every key
            // contributes at most one version chosen by SelectHistoricalData.
            DataEntityMap map;
            var entity_stor = CheckCached(intrType, out map);
            if (map.cachedAttribute.CacheMode == CacheModeEnum.CustomProvider)
            {
                // This needs map.provider, which LoadCacheFromProvider assigns only for caches
                // that are not InMemory.
                var table = SelectFromProviderByPattern(pattern, map);
                if (table != null)
                {
                    if (!cacheResult)
                        entity_stor = new DataEntityValues();
                    // The provider rows go into a new storage built with initialLoad false. _cache
                    // is not changed by this, so the next call queries the provider again.
                    entity_stor = FillEntityEnumCache(map.interfaceEntityType, table, false);
                }
            }
            IDictionary<string, object> patternProp = ResolveSpecifiedProperty(map.interfaceEntityType, pattern);
            // Iterating KeyIndex rather than AllItems is what limits the output to one version per
            // primary key.
            foreach (var item in entity_stor.KeyIndex)
            {
                var entity = SelectHistoricalData(time, item.Value, mode, patternProp);
                if (entity != null)
                {
                    result.Add(entity);
                }
            }
        }

        /// <exception cref="WSInfrastructureException">thrown when cache not found for typ of given interface type</exception>
        public IList<IWSEnumCacheEntity> GetDataByPattern(WSEnumSearchMode mode, Type intrType,
            IWSEnumCacheEntity pattern, DateTime time)
        {
            var result = new List<IWSEnumCacheEntity>();
            GetHistoricalDataInternal(mode, intrType, (IWSEnumCacheHistoricalEntity)pattern, time, result, false); return result;
        }

        /// <summary>
        /// Every version of one key is scanned, keeping at most one current, one past and one
        /// future candidate, and the pattern is checked only on those candidates. Current means
        /// ThFrom &lt;= time &lt; ThTo. For example, at time 10 with versions [0,5), [5,10),
        /// [12,20) and [20,30), no version is current, past is [0,5), and future is [12,20). [5,10)
        /// is neither past nor current, because its ThTo equals the time.
        /// </summary>
        protected IWSEnumCacheEntity SelectHistoricalData(DateTime time, EntityChunk chunk, WSEnumSearchMode mode, IDictionary<string, object> patternProp)
        {
            var enums = chunk.Chunk;
            IWSEnumCacheHistoricalEntity curHist = null,
             futureHist = null, passHist = null;
            foreach (IWSEnumCacheHistoricalEntity item in enums)
            {
                // ThFrom and ThTo must both have values, because Value on an empty nullable throws
                // InvalidOperationException.
                DateTime from = item.ThFrom.Value, to = item.ThTo.Value;
                if ((mode & WSEnumSearchMode.CurrentByXXX)!=0 && from <= time && to > time)
                    curHist = item;
                // A later past version replaces the candidate only when both its start and its end
                // are later. When several versions are current, the last one scanned wins.
                if ((mode & WSEnumSearchMode.PastByXXX)!=0 && to < time
                    && (passHist == null || (passHist.ThFrom < from && passHist.ThTo < to)))
                    passHist = item;
                // Future keeps the nearest version, replacing the candidate only when both bounds
                // are earlier. If the nearest candidate fails the pattern, a farther matching
                // version is not considered.
                if ((mode & WSEnumSearchMode.FutureByXXX)!=0 && from > time
                    && (futureHist == null || (futureHist.ThFrom > from && futureHist.ThTo > to)))
                    futureHist = item;
            }
            // Without a Median flag only the current version can be returned, even when the Past
            // or Future flags gathered candidates.
            if ((mode & (WSEnumSearchMode.MedianPreferCurrent | WSEnumSearchMode.MedianPreferFuture)) == 0)
            {
                if (curHist != null && CheckPattern(curHist, patternProp))
                    return curHist;
                return null;
            }
            // When both Median flags are set, MedianPreferFuture takes precedence, with the order
            // future, then current, then past.
            if ((mode & WSEnumSearchMode.MedianPreferFuture)!=0)
            {
                if (futureHist != null && CheckPattern(futureHist, patternProp))
                    return futureHist;
                if (curHist != null && CheckPattern(curHist, patternProp))
                    return curHist;
                if (passHist != null && CheckPattern(passHist, patternProp))
                    return passHist;
            }
            else if ((mode & WSEnumSearchMode.MedianPreferCurrent)!=0)
            {
                // The preference order here is current, then the nearest past, then the nearest
                // future.
                if (curHist != null && CheckPattern(curHist, patternProp))
                    return curHist;
                if (passHist != null && CheckPattern(passHist, patternProp))
                    return passHist;
                if (futureHist != null && CheckPattern(futureHist, patternProp))
                    return futureHist;
            }
            else
                throw new NotSupportedException("invalid combination of search mode flags");
            return null;
        }
        protected IList<T> GetHistoricalData<T>(WSEnumSearchMode mode) where T : IWSEnumCacheEntity
        {
            // The callee returns List<IWSEnumCacheEntity>, so each entry is cast to T into a new list.
            return GetHistoricalData(mode, typeof(T)).Cast<T>().ToList();
        }
        /// <summary>
        /// This overload uses DateTime.UtcNow, unlike the pattern overloads, which take the
        /// transaction's business time.
        /// </summary>
        protected IList<IWSEnumCacheEntity> GetHistoricalData(WSEnumSearchMode mode, Type intrType)
        {
            return GetHistoricalData(mode, intrType, DateTime.UtcNow);
        }

        protected IList<T> GetHistoricalData<T>(WSEnumSearchMode mode, DateTime time) where T : IWSEnumCacheEntity
        {
            // Each entry is cast to T into a new list, for the same reason as above.
            return GetHistoricalData(mode, typeof(T), time).Cast<T>().ToList();
        }

        protected IList<IWSEnumCacheEntity> GetHistoricalData(WSEnumSearchMode mode, Type intrType, DateTime time)
        {
            // A null pattern produces no property map, so CheckPattern accepts everything and each
            // key yields its time-selected version.
            return GetDataByPattern(mode, intrType, null, time);
        }

        /// <exception cref="WSInfrastructureException">thrown when cache not found for typ of given interface type</exception>
        public IList<T> GetAllData<T>() where T : IWSEnumCacheEntity
        {
            // The non-generic result is cast element by element, so T must be the type whose
            // entities are stored.
            var castedData = GetAllData(typeof(T));
            var castedResult = new List<T>();
            foreach (var item in castedData)
            {
                T entity = (T)item;
                castedResult.Add(entity);
            }
            return castedResult;
        }

        /// <exception cref="WSInfrastructureException">thrown when cache not found for typ of given interface type</exception>
        public IList<IWSEnumCacheEntity> GetAllData(Type entityType)
        {
            // This returns every stored row, all versions included, with no time filter. The list
            // is new, but its entities are the cached instances, so changing one changes the
            // cache.
            var entity_stor = CheckCached(entityType);
            var result = new List<IWSEnumCacheEntity>();
            foreach (var item in entity_stor.AllItems)
            {
                result.Add(item);
            }
            return result;
        }

        /// <exception cref="WSInfrastructureException">thrown when cache not found for typ of given interface type</exception>
        public IList<T> GetAllData<T>(T pattern) where T : IWSEnumCacheEntity
        {
            var castedData = GetAllData(typeof(T), pattern);
            var castedResult = new List<T>();
            foreach (var item in castedData)
            {
                T entity = (T)item;
                castedResult.Add(entity);
            }
            return castedResult;
        }

        /// <exception cref="WSInfrastructureException">thrown when cache not found for typ of given interface type</exception>
        public IList<T> GetDataByPattern<T>(WSEnumSearchMode mode, T pattern) where T : IWSEnumCacheEntity
        {
            // Historical patterns are resolved at business time, one version per key. Other
            // patterns, including null, go through a plain filter where mode has no effect.
            if (pattern is IWSEnumCacheHistoricalEntity)
            {
                return GetHistoricalData(mode, pattern);
            }
            else
            {
                return GetAllData(pattern);
            }
        }

        /// <exception cref="WSInfrastructureException">thrown when cache not found for typ of given interface type</exception>
        public IList<IWSEnumCacheEntity> GetDataByPattern(WSEnumSearchMode mode, Type entityType, IWSEnumCacheEntity pattern)
        {
            // The type-based counterpart of the generic dispatch above uses the same routing rule.
            if (pattern is IWSEnumCacheHistoricalEntity)
            {
                return GetHistoricalData(mode, entityType, pattern as IWSEnumCacheHistoricalEntity);
            }
            else
            {
                return GetAllData(entityType, pattern);
            }
        }

        /// <exception cref="WSInfrastructureException">thrown when cache not found for typ of given interface type</exception>
        public IList<IWSEnumCacheEntity> GetAllData(Type entityType, IWSEnumCacheEntity pattern)
        {
            // This is a linear scan of AllItems that keeps entities whose values equal the
            // pattern's specified data columns.
            var entity_stor = this.CheckCached(entityType);
            IList<IWSEnumCacheEntity> result = new List<IWSEnumCacheEntity>();
            IDictionary<string, object> patternProp = ResolveSpecifiedProperty(entityType, pattern);
            foreach (IWSEnumCacheEntity entity in entity_stor.AllItems)
            {
                if (CheckPattern(entity, patternProp))
                    result.Add(entity);
            }
            return result;
        }
        /// <exception cref="WSInfrastructureException">thrown when cache not found for typ of given interface type</exception>
        public IList<IWSEnumCacheEntity> GetAllData(WSEnumSearchMode mode, Type entityType, IWSEnumCacheEntity pattern, DateTime time)
        {
            // Every stored entity is cast to the historical interface, so this overload needs a
            // historical type. It returns every version that satisfies any set time flag, not one
            // version per key, and the Median flags have no effect here.
            var entity_stor = this.CheckCached(entityType);
            IList<IWSEnumCacheEntity> result = new List<IWSEnumCacheEntity>();
            IDictionary<string, object> patternProp = ResolveSpecifiedProperty(entityType, pattern);
            foreach (IWSEnumCacheEntity entity in entity_stor.AllItems)
            {
                if (CheckPattern(entity, patternProp)
                    && this.CheckSearchMode((IWSEnumCacheHistoricalEntity)entity, mode, time))
                    result.Add(entity);
            }
            return result;
        }

        /// <summary>
        /// The time flags are alternatives, so the entity passes if any set flag matches. At time
        /// 10, a version [5,10) fails all three flags: ThTo is not after 10, ThTo is not before 10,
        /// and ThFrom is not after 10.
        /// </summary>
        public bool CheckSearchMode(IWSEnumCacheHistoricalEntity entity, WSEnumSearchMode mode, DateTime time)
        {
            var from = entity.ThFrom.Value;
            var to = entity.ThTo.Value;
            if ((mode & WSEnumSearchMode.CurrentByXXX)!=0 && from <= time && to > time)
                return true;
            if ((mode & WSEnumSearchMode.PastByXXX)!=0 && to < time)
                return true;
            if ((mode & WSEnumSearchMode.FutureByXXX)!=0 && from > time)
                return true;
            return false;
        }

        /// <exception cref="WSInfrastructureException">thrown when entity with given key not found, and
        /// throwing exception was not surpressed</exception>
        public T GetDataByPk<T>(string pk) where T : IWSEnumCacheEntity
        {
            // Throwing on a missing key is the default.
            return GetDataByPk<T>(pk, true);
        }

        /// <exception cref="WSInfrastructureException">thrown when entity with given key not found, and
        /// throwing exception was not surpressed</exception>
        public T GetDataByPk<T>(string pk, WSEnumSearchMode mode) where T : IWSEnumCacheEntity
        {
            return GetDataByPk<T>(pk, mode, true);
        }
        /// <exception cref="WSInfrastructureException">thrown when entity with given key not found, and
        /// throwing exception was not surpressed</exception>
        public T GetDataByPk<T>(string pk, bool throwException) where T : IWSEnumCacheEntity
        {
            // The default mode is CurrentByXXX, which returns only the version valid at the
            // reference time.
            return GetDataByPk<T>(pk, WSEnumSearchMode.CurrentByXXX, throwException);
        }
        /// <exception cref="WSInfrastructureException">thrown when entity with given key not found, and
        /// throwing exception was not surpressed</exception>
        public T GetDataByPk<T>(string pk, WSEnumSearchMode mode, bool throwException) where T : IWSEnumCacheEntity
        {
            var result = GetDataByPk(pk, mode, typeof(T), throwException);
            return (T)result;
        }

        /// <exception cref="WSInfrastructureException">thrown when entity with given key not found, and
        /// throwing exception was not surpressed</exception>
        public IWSEnumCacheEntity GetDataByPk(string pk, WSEnumSearchMode mode, Type enumType, bool throwException)
        {
            // The reference time defaults to the transaction's business time.
            return GetDataByPk(pk, mode, enumType, WSTransactionContext.GetTransactionContextInternal().BusinessTime, throwException);
        }
        /// <exception cref="WSInfrastructureException">thrown when entity with given key not found, and
        /// throwing exception was not surpressed</exception>
        public IWSEnumCacheEntity GetDataByPk(string pk, WSEnumSearchMode mode, Type enumType, DateTime time, bool throwException)
        {
            // This is a direct key lookup in KeyIndex. A key with a single version returns that
            // version whatever the mode or time, while several versions go through
            // SelectHistoricalData without a pattern.
            DataEntityMap map;
            var cache_data = CheckCached(enumType, out map);
            EntityChunk table;
            IWSEnumCacheEntity enumItem = null;
            if (cache_data.KeyIndex.TryGetValue(pk, out table))
            {
                if (table.Chunk.Count == 1)
                    enumItem = table.Chunk[0];
                else if (table.Chunk.Count > 1)
                    enumItem = SelectHistoricalData(time, table, mode, null);
            }
            else if (map.provider != null)
            {
                var selectTable = SelectFromProviderByPk(pk, map);
                if (selectTable != null)
                {
                    var chunk = new EntityChunk() { Chunk = new List<IWSEnumCacheEntity>(), InitialLoad = false, LastAccessed = DateTime.UtcNow };
                    foreach (var entity in selectTable)
                    {
                        chunk.Chunk.Add(entity);
                    }
                    if (chunk.Chunk.Count == 1)
                        enumItem = chunk.Chunk[0];
                    else if (chunk.Chunk.Count > 1)
                        enumItem = SelectHistoricalData(time, chunk, mode, null);
                }
            }
            if (enumItem != null)
                return enumItem;
            // If neither the cache nor the provider gives an entity, this throws with the key and
            // the type's full name unless suppressed.
            if (throwException)
                throw new WSInfrastructureException(
                        typeof(ErrEnumCacheKeyNotFound), new string[] { pk, enumType.FullName });
            return null;
        }

        /// <exception cref="WSInfrastructureException">thrown when matching entity is not found, and
        /// throwing exception was not surpressed</exception>
        public T GetDataByColumn<T, P>(object val) where T : IWSEnumCacheEntity
            where P : IMetaInterface
        {
            // Throwing is on by default, as for the key lookups.
            return GetDataByColumn<T, P>(val, true);
        }

        /// <exception cref="WSInfrastructureException">thrown when matching entity is not found, and
        /// throwing exception was not surpressed</exception>
        public T GetDataByColumn<T, P>(object val, WSEnumSearchMode mode) where T : IWSEnumCacheEntity
            where P : IMetaInterface
        {
            return GetDataByColumn<T, P>(val, mode, true);
        }

        /// <exception cref="WSInfrastructureException">thrown when matching entity is not found, and
        /// throwing exception was not surpressed</exception>
        public T GetDataByColumn<T, P>(object val, bool throwException) where T : IWSEnumCacheEntity
            where P : IMetaInterface
        {
            // The default mode is CurrentByXXX.
            return GetDataByColumn<T, P>(val, WSEnumSearchMode.CurrentByXXX, throwException);
        }

        /// <exception cref="WSInfrastructureException">thrown when matching entity is not found, and
        /// throwing exception was not surpressed</exception>
        public T GetDataByColumn<T, P>(object val, WSEnumSearchMode mode, bool throwException) where T : IWSEnumCacheEntity
            where P : IMetaInterface
        {
            // P is a property interface, and it is mapped to the PropertyInfo that the pattern
            // will carry the value on.
            PropertyInfo prop = CommonEntityBase.GetPropertyFromPropertyInterface(typeof(P));
            var result = GetDataByColumn(prop, val, mode, typeof(T), throwException);
            return (T)result;
        }

        /// <exception cref="WSInfrastructureException">thrown when matching entity is not found, and
        /// throwing exception was not surpressed</exception>
        public IWSEnumCacheEntity GetDataByColumn(PropertyInfo prop, object val, WSEnumSearchMode mode, Type enumType, bool throwException)
        {
            return GetDataByColumn(prop, val, mode, enumType, WSTransactionContext.GetTransactionContextInternal().BusinessTime, throwException);
        }

        /// <exception cref="WSInfrastructureException">thrown when matching entity is not found, and
        /// throwing exception was not surpressed</exception>
        protected IWSEnumCacheEntity GetDataByColumn(PropertyInfo patternProp, object val, WSEnumSearchMode mode, Type enumType, DateTime time, bool throwException)
        {
            // A fresh pattern holds only val on the named property. Historical types are then
            // resolved one version per key at the given time, and other types by a plain filter.
            IWSEnumCacheEntity pattern = CreatePatternInstance(enumType);
            patternProp = pattern.GetType().GetProperty(patternProp.Name);
            patternProp.SetValue(pattern, val, null);
            IList<IWSEnumCacheEntity> result = null;
            if (pattern is IWSEnumCacheHistoricalEntity)
            {
                var data = new List<IWSEnumCacheEntity>();
                // cacheResult is passed as true here, whereas the pattern overloads pass false.
                GetHistoricalDataInternal(mode, enumType, pattern as IWSEnumCacheHistoricalEntity, time, data, true);
                result = data;
            }
            else
            {
                result = GetAllData(enumType, pattern);
            }
            // Exactly one match is expected. Zero matches throw only when throwException is set,
            // while more than one match always throws, since the column is treated as identifying
            // a single entity.
            switch (result.Count)
            {
                case 0:
                    if (throwException)
                        throw new WSInfrastructureException(
                                typeof(ErrEnumCacheColumnValueNotFound), new string[] { val.ToString(), patternProp.Name, enumType.FullName });
                    return null;
                case 1: return result[0];
                default:
                    throw new WSInfrastructureException(
                                typeof(ErrEnumCacheColumnMoreValues), new string[] { val.ToString(), patternProp.Name, enumType.FullName });
            }
        }
        #endregion

        #region select and fill cache methods
        /// <summary>
        /// This is the single lock for _typeMap, _dataTypeMap and _cache. Loads in CheckCached run
        /// outside it.
        /// </summary>
        protected static object _sync = new object();

        /// <summary>
        /// This map is keyed by the interface that declares CachedAttribute, and it is used when
        /// callers pass an interface type.
        /// </summary>
        protected static Dictionary<Type, DataEntityMap> _typeMap
            = new Dictionary<Type, DataEntityMap>();
        /// <summary>
        /// This map is keyed by the concrete data entity type and shares the same DataEntityMap
        /// objects as _typeMap, so a provider set through one is visible through the other.
        /// </summary>
        protected static Dictionary<Type, DataEntityMap> _dataTypeMap
            = new Dictionary<Type, DataEntityMap>();

        /// <summary>
        /// Loaded tables are keyed by interface type, for both InMemory and provider-backed caches.
        /// </summary>
        protected static Dictionary<Type, DataEntityValues> _cache
            = new Dictionary<Type, DataEntityValues>();

        /// <exception cref="WSInfrastructureException">thrown when cache is not configured</exception>
        private IList<IWSEnumCacheEntity> SelectFromProviderByPk(string pk, DataEntityMap map)
        {
            // The pattern is a fresh data entity with only Pk set, so the provider receives a
            // key-only search.
            IWSEnumCacheEntity enumPattern = Activator.CreateInstance(map.commonDataEntityType) as IWSEnumCacheEntity;
            enumPattern.Pk = pk;
            return SelectFromProviderByPattern(enumPattern, map);
        }

        /// <exception cref="WSInfrastructureException">thrown when cache is not configured</exception>
        private IList<IWSEnumCacheEntity> SelectFromProviderByPattern(IWSEnumCacheEntity pattern, DataEntityMap map)
        {
            // map.provider is null for InMemory caches, and the pk fallback guards this by
            // checking it first.
            return map.provider.SearchByPattern(pattern);
        }

        private DataEntityValues SelectFromDBAll(DataEntityMap map)
        {
            // The data entity type must implement ICommonDataEntityOperation; its Select supplies
            // every row that goes into the cache.
            ICommonDataEntityOperation provider = Activator.CreateInstance(map.commonDataEntityType) as ICommonDataEntityOperation;
            var table = provider.Select();
            return FillEntityEnumCache(map.interfaceEntityType, table, true);
        }

        /// <exception cref="WSInfrastructureException">thrown when cache not found for typ of given interface type</exception>
        protected DataEntityValues CheckCached(Type intrType)
        {
            DataEntityMap map;
            return CheckCached(intrType, out map);
        }

        /// <exception cref="WSInfrastructureException">thrown when cache not found for typ of given interface type</exception>
        protected DataEntityValues CheckCached(Type intrType, out DataEntityMap map)
        {
            // Concrete types are looked up in _dataTypeMap and interfaces in _typeMap, and both
            // throw ErrUnknownEnumCacheType when unregistered. A hit in _cache returns the shared
            // table inside the lock.
            lock (_sync)
            {
                if (!intrType.IsInterface)
                {
                    if (!_dataTypeMap.TryGetValue(intrType, out map))
                        throw new WSInfrastructureException(
                            typeof(ErrUnknownEnumCacheType), new string[] { intrType.FullName });
                }
                else if (!_typeMap.TryGetValue(intrType, out map))
                    throw new WSInfrastructureException(
                        typeof(ErrUnknownEnumCacheType), new string[] { intrType.FullName });
                DataEntityValues values;
                if (_cache.TryGetValue(map.interfaceEntityType, out values))
                    return values;
            }
            // The context storage holds the list of types released by NotifyReleaseCache in the
            // current transaction context; contains is true when this type is among them.
            IWSTransactionContext ctx = WSTransactionContext.GetTransactionContext();
            bool contains = false; IList<Type> cached;
            if ((cached = ctx.GetContextStorageValue<IList<Type>>(this.GetType())) != null
                && cached.Contains(map.interfaceEntityType))
                contains = true;
            DataEntityValues readTable;
            if (!contains)
            {
                // For a type not released in this context, the load runs in its own
                // WSTransactionScope, which is completed once the rows are read.
                using (WSTransactionScope scope = new WSTransactionScope())
                {
                    readTable = LoadCacheFromProvider(map);
                    scope.Complete();
                }
            }
            else
            {
                // A type released in this context is read in the ambient transaction context, and
                // the table is not stored afterwards.
                readTable = LoadCacheFromProvider(map);
            }
            lock (_sync)
            {
                // Another thread may have stored a table during the load. That one is kept, and
                // readTable is still returned. A table read inside the current transaction is not
                // stored.
                if (!contains && !_cache.ContainsKey(map.interfaceEntityType))
                    _cache.Add(map.interfaceEntityType, readTable);
            }
            // The freshly read table is returned even when another thread's table was kept in
            // _cache, so concurrent callers can briefly hold different instances.
            return readTable;
        }

        /// <summary>
        /// InMemory caches read every row from the data entity. Other modes resolve the provider
        /// component by the attribute's alias, keep it on the shared map for later key and pattern
        /// queries, and fill from its initial load.
        /// </summary>
        protected DataEntityValues LoadCacheFromProvider(DataEntityMap map)
        {
            DataEntityValues readTable;
            if (map.cachedAttribute.CacheMode == CacheModeEnum.InMemory)
                readTable = SelectFromDBAll(map);
            else // on demand mode
            {
                map.provider = ComponentRegistryStorage.Instance.GetComponent<IWSEnumCacheDataProvider>(null, map.cachedAttribute.ProviderAlias);
                // A null initial load leaves an empty table. Lookups for such a cache then rely on
                // the provider's key and pattern queries.
                var selTable = map.provider.InitialLoad(map.commonDataEntityType);
                if (selTable != null)
                    readTable = FillEntityEnumCache(map.interfaceEntityType, selTable, true);
                else readTable = new DataEntityValues();
            }
            return readTable;
        }
        /// <summary>
        /// Rows are added to AllItems in input order and grouped by Pk into chunks in the same
        /// order. For example, rows with keys A, B and A give three items, a two-version chunk for
        /// A and a one-version chunk for B. Pk must not be null, because dictionary keys cannot be
        /// null.
        /// </summary>
        private static DataEntityValues FillEntityEnumCache(Type intrType, IEnumerable table, bool initialLoad)
        {
            DataEntityValues storage = new DataEntityValues();
            DateTime time = DateTime.UtcNow;
            foreach (IWSEnumCacheEntity item in table)
            {
                storage.AllItems.Add(item);
                string key = item.Pk;
                EntityChunk chunk;
                if (!storage.KeyIndex.TryGetValue(key, out chunk))
                {
                    chunk = new EntityChunk() { Chunk = new List<IWSEnumCacheEntity>(), InitialLoad = initialLoad, LastAccessed = time };
                    storage.KeyIndex.Add(key, chunk);
                }
                chunk.Chunk.Add(item);
            }
            return storage;
        }
        /// <summary>
        /// A null pattern matches everything, and pattern names missing on the entity's type are
        /// ignored. A null pattern value matches any entity value, while a null entity value fails
        /// against a non-null pattern value.
        /// </summary>
        private static bool CheckPattern(IWSEnumCacheEntity entity, IDictionary<string, object> pattern)
        {
            if (pattern == null)
                return true;
            bool result = true;
            Type type = entity.GetType();
            foreach (KeyValuePair<string, object> prop in pattern)
            {
                PropertyInfo entityProp = type.GetProperty(prop.Key);
                if (entityProp == null)
                    continue;
                object entityPropVal = entityProp.GetValue(entity, null);
                if (entityPropVal == null && prop.Value == null)
                    continue;
                // Equals compares boxed values, so the types must agree: a pattern holding int 1
                // does not match an entity holding long 1.
                if (entityPropVal == null || (prop.Value != null
                    && !entityPropVal.Equals(prop.Value)))
                {
                    result = false;
                    break;
                }
            }
            return result;
        }
        /// <summary>
        /// Only persistent properties are collected, and only those that have no technical column
        /// type or are plain data columns. Each must also be specified on the pattern and is stored
        /// under its property name. When none are specified the map is empty, and every entity
        /// passes CheckPattern.
        /// </summary>
        private static IDictionary<string, object> ResolveSpecifiedProperty(Type intrType, IWSEnumCacheEntity pattern)
        {
            if (pattern == null)
                return null;
            IDictionary<string, object> result = new Dictionary<string, object>();
            var cacheServ = ComponentRegistryStorage.Instance.GetService<IWSMetaInfoCacheService>();
            var intrTypeMI = cacheServ.GetMetaInfo(intrType);
            if (intrType == null)
                return null;
            foreach (var item in intrTypeMI.Properties)
            {
                if (item.IsTrue<PersistentAttribute>())
                {
                    DBTechnicalColTypeAttribute techType = item.GetAttribute<DBTechnicalColTypeAttribute>(null);
                    if (techType == null || techType.ColType == DBTechnicalColTypeEnum.DataColumn)
                    {
                        var prop = item.DeclaringMember as PropertyInfo;
                        var patternProp = pattern.GetType().GetProperty(prop.Name);
                        if (pattern.IsSpecified(patternProp))
                        {
                            object patternVal = patternProp.GetValue(pattern, null);
                            result.Add(patternProp.Name, patternVal);
                        }
                    }
                }
            }
            return result;
        }
        #endregion

        /// <summary>
        /// Each registered interface type is matched against the given names by either its short
        /// name or its full name, so one name can return several types that share a short name.
        /// </summary>
        public IList<Type> GetEnumTypeByName(IEnumerable<string> name)
        {
            List<Type> result = new List<Type>();
            lock (_sync)
            {
                foreach (var item in _typeMap.Keys)
                {
                    if (name.Contains(item.Name)
                        || name.Contains(item.FullName))
                        result.Add(item);
                }
            }
            return result;
        }

        /// <summary>
        /// Every list property of rootIn holds patterns of one cached type. Each pattern is searched
        /// with the mode at businessTime (the transaction's business time when null); its matches
        /// go to the output list of the same name, with SvRequestId "property_patternIndex".
        /// </summary>
        /// <exception cref="WSInfrastructureException">thrown when cache not found for typ of given interface type</exception>
        public T GetEnums<T, E>(E rootIn, WSEnumSearchMode mode, DateTime? businessTime) where T : new()
            where E : ICommonEntity
        {
            // Each element of an input list is resolved through CheckCached by its concrete type.
            // The request counter restarts at zero for every property.
            T transEnvOut = new T();
            var metaServ = ComponentRegistryStorage.Instance.GetService<IWSMetaInfoCacheService>();
            ITypeMetaInfo miTransEnvIn = metaServ.GetMetaInfo(rootIn.GetType());
            ITypeMetaInfo miTransEnvOut = metaServ.GetMetaInfo(typeof(T));
            DateTime time = businessTime ?? WSTransactionContext.GetTransactionContextInternal().BusinessTime;
            foreach (var propMI in miTransEnvIn.Properties)
            {
                PropertyInfo prop = propMI.DeclaringMember as PropertyInfo;
                // Properties that are not lists, or that are unspecified on rootIn, are skipped,
                // as are null lists.
                if (prop == null || !typeof(IList).IsAssignableFrom(prop.PropertyType) || !CommonEntityBase.IsSpecified(rootIn, prop))
                    continue;
                IList patterns = (IList)prop.GetValue(rootIn, null);
                if (patterns == null)
                    continue;
                int requestId = 0;
                foreach (IWSEnumCacheEntity pattern in patterns)
                {
                    DataEntityMap map;
                    CheckCached(pattern.GetType(), out map);
                    var listEnums = new List<IWSEnumCacheEntity>(pattern is IWSEnumCacheHistoricalEntity
                        ? GetDataByPattern(mode, map.interfaceEntityType, pattern, time)
                        : GetAllData(map.interfaceEntityType, pattern));
                    SetGetEnumsResult(transEnvOut, miTransEnvOut, listEnums, prop.Name, map.interfaceEntityType, requestId++);
                }
            }
            return transEnvOut;
        }

        /// <exception cref="WSInfrastructureException">thrown when cache is not configured</exception>
        protected void SetGetEnumsResult(object transEnvOut, ITypeMetaInfo miTransEnvOut,
            List<IWSEnumCacheEntity> listEnums, string propName, Type interfaceTp, int requestId)
        {
            // The output type must have a list property with the same name as the input list and
            // exactly one generic argument. The found entities are copied into that element type,
            // so the caller gets copies, not cached instances.
            var outListMetaInfo = miTransEnvOut.GetPropertyMetaInfo(propName);
            PropertyInfo listProp = outListMetaInfo.DeclaringMember as PropertyInfo;
            if (!typeof(IList).IsAssignableFrom(listProp.PropertyType))
                throw new ArgumentException("GetEnums output is not List: {0}");
            var listOutMetaInfos = outListMetaInfo.GetPropertyTypeGenericArgumentsMetaInfo();
            if (listOutMetaInfos.Count != 1)
                throw new NotImplementedException("Structures can contain only one template type ");
            IList transProps = (IList)listProp.GetValue(transEnvOut, null);
            IList entityCopyList = CommonEntityBase.CopyList(new Type[] { interfaceTp }, listEnums, listOutMetaInfos[0].ResolvedType);
            PropertyInfo requestIdProp = null;
            foreach (var item in entityCopyList)
            {
                // SvRequestId is looked up once, on the first copy's type, and then reused for the
                // rest; an empty result sets no ids and needs no such property.
                if (requestIdProp == null)
                    requestIdProp = item.GetType().GetProperty("SvRequestId");
                if (requestIdProp == null)
                    throw new InvalidOperationException("Property SvRequestId is required");
                requestIdProp.SetValue(item, string.Concat(propName, '_', requestId.ToString()), null);
            }
            // A null output list is replaced by the copied list. An existing one is appended to,
            // so several patterns for one property accumulate there and are told apart by
            // SvRequestId.
            if (transProps == null)
            {
                listProp.SetValue(transEnvOut, entityCopyList, null);
            }
            else
            {
                foreach (var entityCopy in entityCopyList)
                {
                    transProps.Add(entityCopy);
                }
            }
        }

        /// <summary>
        /// Holds every version row that shares one Pk, in load order. InitialLoad records whether
        /// the chunk came from a full load or from a provider query.
        /// </summary>
        protected class EntityChunk
        {
            public bool InitialLoad;
            public List<IWSEnumCacheEntity> Chunk;
            public DateTime LastAccessed;
            public int AccessedCount = 1;
        }

        /// <summary>
        /// Links a cached interface to its concrete data entity type and its Cached settings. The
        /// provider is filled in by the first load of a cache that is not InMemory.
        /// </summary>
        protected class DataEntityMap
        {
            public Type commonDataEntityType;
            public Type interfaceEntityType;
            public CachedAttribute cachedAttribute;

            public IWSEnumCacheDataProvider provider;
        }
        /// <summary>
        /// Two views of the same entity instances: KeyIndex groups versions by Pk, and AllItems
        /// keeps every row in load order.
        /// </summary>
        protected class DataEntityValues
        {
            public Dictionary<string, EntityChunk> KeyIndex = new Dictionary<string, EntityChunk>();

            public List<IWSEnumCacheEntity> AllItems = new List<IWSEnumCacheEntity>();
        }


        /// <summary>
        /// Runs once. A second call returns while _typeMap is non-empty. Each cached entity type and
        /// the service itself are subscribed for cluster sync.
        /// </summary>
        public void StartService()
        {
            // Registered components implementing IWSEnumCacheEntity are examined, and the
            // interface key is the type that declares CachedAttribute according to the metadata.
            // Two data types that report the same declaring interface would make _typeMap.Add
            // throw.
            lock (_sync)
            {
                if (_typeMap.Count > 0)
                    return;
                IWSClusterSyncService syncServ = ComponentRegistryStorage.Instance.GetService<IWSClusterSyncService>();
                // Subscribing under the service's own full name lets a sync point on that name
                // reach OnSyncPointChange, where it clears the whole cache.
                syncServ.SubscribeRecipient(typeof(EnumCacheService).FullName, this);
                IWSMetaInfoCacheService metaServ = ComponentRegistryStorage.Instance.GetService<IWSMetaInfoCacheService>();
                var comps = ComponentRegistryStorage.Instance.QueryComponentsInfo(typeof(IWSEnumCacheEntity));
                foreach (ComponentInfo comp in comps)
                {
                    var type = ComponentRegistryStorage.Instance.GetComponentType(comp.GUID);
                    var entityMetaInfo = metaServ.GetMetaInfo(type);
                    CachedAttribute attr = entityMetaInfo.GetAttribute<CachedAttribute>();
                    // Only code lists marked Cached are kept here; GetAttributeInfo throws for the others.
                    if (attr == null)
                        continue;
                    IMetaAttributeInfo eachMeta = entityMetaInfo.GetAttributeInfo<CachedAttribute>();
                    DataEntityMap map = new DataEntityMap();
                    map.commonDataEntityType = type;
                    map.interfaceEntityType = eachMeta.DeclaringType;
                    map.cachedAttribute = attr;
                    _typeMap.Add(eachMeta.DeclaringType, map);
                    _dataTypeMap.Add(type, map);
                    syncServ.SubscribeRecipient(type.FullName, this);
                }
            }
        }

        /// <summary>
        /// Stopping leaves the static maps, the loaded tables and the sync subscriptions unchanged.
        /// </summary>
        public void StopService()
        {
        }

        /// <summary>
        /// This drops the type's table and records the type in the current transaction context,
        /// which makes CheckCached read it without storing it. Only the first release of a type in
        /// one context sets a cluster sync point, since later calls find the type already listed.
        /// </summary>
        public void NotifyReleaseCache(Type interfaceType)
        {
            bool add = false;
            lock (_sync)
            {
                _cache.Remove(interfaceType);
                var ctxStor = WSTransactionContext.GetTransactionContext().ContextStorage;
                object val;
                if (!ctxStor.TryGetValue(GetType(), out val))
                {
                    val = new List<Type>();
                    ctxStor.Add(GetType(), val);
                }
                var valList = (IList<Type>)val;
                if (!valList.Contains(interfaceType))
                {
                    add = true;
                    valList.Add(interfaceType);
                }
            }
            if (add)
            {
                IWSClusterSyncService syncServ = ComponentRegistryStorage.Instance.GetService<IWSClusterSyncService>();
                syncServ.SetSyncPoint(interfaceType.FullName, WSClusterSyncNotifyOptions.NoOption);
            }
        }

        /// <summary>
        /// A change to the service's own name clears every table. Otherwise the tables whose
        /// interface full name is listed are removed, collected first because removing from a
        /// dictionary during its enumeration throws.
        /// </summary>
        public void OnSyncPointChange(IList<string> changedRegisterList)
        {
            lock (_sync)
            {
                if (changedRegisterList.Contains(typeof(EnumCacheService).FullName))
                {
                    _cache.Clear();
                    return;
                }
                List<Type> typesToRemove = new List<Type>();
                foreach (var item in _cache.Keys)
                {
                    if (changedRegisterList.Contains(item.FullName))
                    {
                        typesToRemove.Add(item);
                    }
                }
                foreach (var item in typesToRemove)
                {
                    _cache.Remove(item);
                }
            }
        }

        /// <summary>
        /// This clears locally, then releases the service type itself. Its full name makes
        /// subscribers clear everything in OnSyncPointChange, and it is recorded in the current
        /// context like any released type.
        /// </summary>
        public void ReleaseAll()
        {
            lock (_sync)
            {
                _cache.Clear();
            }
            this.NotifyReleaseCache(typeof(EnumCacheService));
        }
    }
}
